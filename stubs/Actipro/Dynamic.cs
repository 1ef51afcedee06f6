// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library (Dynamic languages add-on types),
// written for this project from its callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// Dynamic languages are normally defined by XML files that are not part of this project; here they
// split text with a generic scanner (words keyed by their text, "lbrace"/"rbrace", comment
// delimiters ...) and outline by asking GetTokenOutliningAction for every token.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor.Addons.Dynamic
{
    public class DynamicSyntaxLanguage : SyntaxLanguage
    {
        public DynamicSyntaxLanguage() : base("Dynamic") { AddStyles(); }

        /// <param name="key">The language key.</param>
        /// <param name="secure">Kept for callers; no effect here.</param>
        public DynamicSyntaxLanguage(string key, bool secure) : base(key) { Secure = secure; AddStyles(); }

        public bool Secure { get; }

        private void AddStyles()
        {
            HighlightingStyles.Add(new HighlightingStyle("CommentStyle", "Comment", System.Drawing.Color.Green, System.Drawing.Color.Empty));
            HighlightingStyles.Add(new HighlightingStyle("StringStyle", "String", System.Drawing.Color.Maroon, System.Drawing.Color.Empty));
        }

        /// <summary>Comments and strings (as the generic scanner finds them) get their own colour.</summary>
        public override HighlightingStyle GetHighlightingStyle(IToken token)
        {
            if (token != null && token.IsComment) return HighlightingStyles["CommentStyle"];
            if (token != null && token.ID == GenericScanner.String) return HighlightingStyles["StringStyle"];
            return base.GetHighlightingStyle(token);
        }
    }

    /// <summary>A dynamic language whose outlining comes from <see cref="GetTokenOutliningAction"/>.</summary>
    public class DynamicOutliningSyntaxLanguage : DynamicSyntaxLanguage
    {
        public DynamicOutliningSyntaxLanguage() { }
        public DynamicOutliningSyntaxLanguage(string key, bool secure) : base(key, secure) { }

        /// <summary>Says whether the token at the stream's position starts or ends an outlining node, and its key.</summary>
        public virtual void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction) { }

        public override TextRange PerformAutomaticOutlining(Document document, TextRange parseTextRange)
        {
            OutliningNode root = document.Outlining.RootNode;
            root.Clear();
            TokenCollection tokens = document.Tokens;
            var open = new List<KeyValuePair<string, OutliningNode>>();
            for (int i = 0; i < tokens.Count; i++)
            {
                IToken token = tokens[i];
                if (token.IsDocumentEnd) break;
                string key = null;
                OutliningNodeAction action = OutliningNodeAction.None;
                GetTokenOutliningAction(new TokenStream(tokens, i), ref key, ref action);
                if (action == OutliningNodeAction.Start)
                {
                    OutliningNode parent = open.Count > 0 ? open[open.Count - 1].Value : root;
                    var node = new OutliningNode(document, new OutliningNodeParseData(key), token.StartOffset, -1);
                    parent.Add(node);
                    open.Add(new KeyValuePair<string, OutliningNode>(key, node));
                }
                else if (action == OutliningNodeAction.End || action == OutliningNodeAction.Stop)
                {
                    for (int j = open.Count - 1; j >= 0; j--)
                    {
                        if (open[j].Key != key) continue;
                        open[j].Value.EndOffset = token.EndOffset;
                        open.RemoveRange(j, open.Count - j);
                        break;
                    }
                }
            }
            root.EndOffset = document.Length;
            foreach (OutliningNode n in root.Descendants())
            {
                if (n.EndOffset < 0) n.EndOffset = document.Length;
                SetOutliningNodeCollapsedText(n);
            }
            return new TextRange(0, document.Length);
        }
    }

    /// <summary>The base of XML-like dynamic languages.</summary>
    public class XmlDynamicSyntaxLanguage : DynamicOutliningSyntaxLanguage
    {
        public XmlDynamicSyntaxLanguage() { }
        public XmlDynamicSyntaxLanguage(string key, bool secure) : base(key, secure) { }
    }
}
