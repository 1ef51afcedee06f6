// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// The semantic parser service: a background thread that runs queued parse requests through their
// processor (a language) and hands the result to their target (a document or other receiver).
using System;
using System.Collections.Generic;
using System.Threading;

namespace ActiproSoftware.SyntaxEditor
{
    [Flags]
    public enum SemanticParseFlags
    {
        None = 0,
    }

    /// <summary>Does the parse of a request (sets request.SemanticParseData).</summary>
    public interface ISemanticParserServiceProcessor
    {
        void Process(SemanticParserServiceRequest request);
    }

    /// <summary>Receives the result of a request.</summary>
    public interface ISemanticParseDataTarget
    {
        string Guid { get; }
        void NotifySemanticParseComplete(SemanticParserServiceRequest request);
    }

    public class SemanticParserServiceRequest
    {
        private readonly string text;

        /// <summary>A request to parse a document's current text for the document itself (or another target).</summary>
        public SemanticParserServiceRequest(int priority, Document document, TextRange parseTextRange, SemanticParseFlags flags,
            ISemanticParserServiceProcessor processor, ISemanticParseDataTarget target)
        {
            Priority = priority;
            Document = document;
            text = document?.Text ?? string.Empty;
            Filename = document?.Filename;
            ParseTextRange = parseTextRange;
            Flags = flags;
            Processor = processor;
            Target = target;
            ParseHashKey = GetParseHashKey(document, target);
        }

        /// <summary>A request to parse a text that belongs to no document.</summary>
        public SemanticParserServiceRequest(int priority, string filename, string text, TextRange parseTextRange, SemanticParseFlags flags,
            ISemanticParserServiceProcessor processor, ISemanticParseDataTarget target)
        {
            Priority = priority;
            Filename = filename;
            this.text = text ?? string.Empty;
            ParseTextRange = parseTextRange;
            Flags = flags;
            Processor = processor;
            Target = target;
            ParseHashKey = GetParseHashKey(filename, target);
        }

        public int Priority { get; }
        public Document Document { get; }
        public string Filename { get; }
        public string Text => text;
        public TextRange ParseTextRange { get; }
        public SemanticParseFlags Flags { get; }
        public ISemanticParserServiceProcessor Processor { get; }
        public ISemanticParseDataTarget Target { get; }
        public string ParseHashKey { get; }
        public ISemanticParseData SemanticParseData { get; set; }

        /// <summary>A fresh reader over the text the request was made with.</summary>
        public ITextBufferReader TextBufferReader => new StringTextBufferReader(text);

        public static string GetParseHashKey(Document document, ISemanticParseDataTarget target) =>
            (document != null ? document.Guid : string.Empty) + "|" + (target != null ? target.Guid : string.Empty);

        public static string GetParseHashKey(string filename, ISemanticParseDataTarget target) =>
            (filename ?? string.Empty) + "|" + (target != null ? target.Guid : string.Empty);
    }

    /// <summary>
    /// Runs parse requests on one background thread. A new request replaces a waiting one with the
    /// same hash key. The thread starts on Start() or on the first Parse().
    /// </summary>
    public static class SemanticParserService
    {
        private static readonly object sync = new object();
        private static readonly List<SemanticParserServiceRequest> queue = new List<SemanticParserServiceRequest>();
        private static Thread worker;
        private static bool stopping;
        private static string current;
        /// <summary>The request whose target is hearing of it: no longer pending, but not yet waited out.</summary>
        private static string notifying;

        public static bool IsRunning
        {
            get { lock (sync) return worker != null && !stopping; }
        }

        public static void Start()
        {
            lock (sync)
            {
                stopping = false;
                if (worker != null) return;
                worker = new Thread(Run) { IsBackground = true, Name = "SemanticParserService" };
                worker.Start();
            }
        }

        /// <summary>Stops the thread once the current request is done; waiting requests are dropped.</summary>
        public static void Stop()
        {
            lock (sync)
            {
                stopping = true;
                queue.Clear();
                Monitor.PulseAll(sync);
            }
        }

        public static void Parse(SemanticParserServiceRequest request)
        {
            if (request == null) return;
            lock (sync)
            {
                queue.RemoveAll(r => r.ParseHashKey == request.ParseHashKey);
                int i = 0;
                while (i < queue.Count && queue[i].Priority <= request.Priority) i++;
                queue.Insert(i, request);
                Monitor.PulseAll(sync);
            }
            Start();
        }

        public static bool HasPendingRequest(string parseHashKey)
        {
            lock (sync)
            {
                if (current == parseHashKey) return true;
                foreach (SemanticParserServiceRequest r in queue)
                    if (r.ParseHashKey == parseHashKey) return true;
                return false;
            }
        }

        /// <summary>Waits (at most 10 seconds) until no request with the hash key is waiting or running, and its target has heard of it.</summary>
        public static void WaitForParse(string parseHashKey)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(10);
            lock (sync)
            {
                while (IsPendingLocked(parseHashKey))
                {
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || worker == null) return;
                    Monitor.Wait(sync, left);
                }
            }
        }

        private static bool IsPendingLocked(string key)
        {
            if (current == key || notifying == key) return true;
            foreach (SemanticParserServiceRequest r in queue)
                if (r.ParseHashKey == key) return true;
            return false;
        }

        private static void Run()
        {
            while (true)
            {
                SemanticParserServiceRequest request;
                lock (sync)
                {
                    while (queue.Count == 0 && !stopping) Monitor.Wait(sync);
                    if (stopping)
                    {
                        worker = null;
                        stopping = false;
                        current = null;
                        Monitor.PulseAll(sync);
                        return;
                    }
                    request = queue[0];
                    queue.RemoveAt(0);
                    current = request.ParseHashKey;
                }
                // The request counts as done (no longer pending) before its target hears of it,
                // so a target may ask HasPendingRequest and queue follow-up work; WaitForParse waits
                // until the target has heard.
                ProcessNow(request, () =>
                {
                    lock (sync)
                    {
                        current = null;
                        notifying = request.ParseHashKey;
                    }
                });
                lock (sync)
                {
                    notifying = null;
                    Monitor.PulseAll(sync);
                }
            }
        }

        /// <summary>Runs one request on the calling thread.</summary>
        internal static void ProcessNow(SemanticParserServiceRequest request, Action processed = null)
        {
            try
            {
                request.Processor?.Process(request);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("SemanticParserService: " + ex);
                request.SemanticParseData = null;
            }
            processed?.Invoke();
            try
            {
                request.Target?.NotifySemanticParseComplete(request);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("SemanticParserService target: " + ex);
            }
        }
    }
}
