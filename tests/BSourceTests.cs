using System;
using System.Xml;
using BSource;
using Xunit;

namespace Tests
{
    public class BSourceTests
    {
        private const string Code = "public class Calc { public static int Twice(int x) { return 2 * x; } }";

        [Fact]
        public void CodeAreasAreFoundByNameTypeAndSignature()
        {
            CodeAreas areas = new CodeAreas();
            areas.AddItem("", "Twice", 10, 40, CodeAreaTypes.Function, "int", "int x");
            areas.AddItem("k2", "Half", 50, 80, CodeAreaTypes.Function, "Int", "int x");
            areas.AddItem("k3", "Twice", 90, 99, CodeAreaTypes.ClassProperty, "int", "");

            Assert.Equal("__handler1", areas.FindItem("Twice", CodeAreaTypes.Function).Key);
            Assert.Null(areas.FindItem("twice", CodeAreaTypes.Function));
            Assert.Equal(2, areas.FindItems(CodeAreaTypes.Function, "int x", "INT").Count);
            Assert.Equal(2, areas.FindItems(CodeAreaTypes.Function, null, "int").Count);
        }

        [Fact]
        public void CodeNamespaceRoundTripsThroughXmlAndCountsVersions()
        {
            CodeNamespace code = new CodeNamespace { Text = Code, MainClassName = "Calc", Language = Language.CSharp };
            code.CompilerParameters.ReferencedAssemblies.Add("System.dll");
            // An assembly of the working folder is kept by its name there.
            code.CompilerParameters.ReferencedAssemblies.Add(System.IO.Path.Combine(Environment.CurrentDirectory, "Local.dll"));
            code.ItemAreas.AddItem("a1", "Twice", 20, 70, CodeAreaTypes.Function, "int", "int x");
            XmlDocument doc = new XmlDocument();
            XmlElement node = code.XMLNodeGet(doc, "Code", "", 0);

            CodeNamespace read = new CodeNamespace();
            Assert.True(read.XMLNodeSet(node, "", 0));
            Assert.Equal(Code, read.Text);
            Assert.Equal("Calc", read.MainClassName);
            Assert.Equal("System.dll", read.CompilerParameters.ReferencedAssemblies[0]);
            Assert.Equal("Local.dll", read.CompilerParameters.ReferencedAssemblies[1]);
            Assert.Equal(CodeAreaTypes.Function, read.ItemAreas.FindItem("Twice", CodeAreaTypes.Function).Type);

            read.Version = new Version(1, 0, 0, 1);
            read.Text = Code + " ";
            read.SetVersion();
            Assert.Equal(new Version(1, 0, 0, 2), read.Version);
        }

        [Fact]
        public void ReferencesFollowTheProjectAndCodeCompiles()
        {
            ReferencedAssemblies refs = new ReferencedAssemblies();
            Assert.True(refs.AddItem(Guid.NewGuid(), "System.dll", true));
            Assert.False(refs.AddItem(Guid.NewGuid(), "System.dll", true));
            CodeNamespace code = new CodeNamespace { Text = Code, Language = Language.CSharp };
            code.CompilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
            Assert.True(code.SynchronizeReferences(refs));
            Assert.Equal("System.dll", Assert.Single(code.CompilerParameters.ReferencedAssemblies));

            var assembly = code.Compile(null, null);
            Assert.NotNull(assembly);
            Assert.Equal(8, assembly.GetType("Calc").GetMethod("Twice").Invoke(null, new object[] { 4 }));

            // A warning alone (a variable never used) still gives the assembly.
            code.Text = "public class Warned { public static int One() { int unused; return 1; } }";
            Assert.NotNull(code.Compile(null, null));
            Assert.NotEmpty(code.CompilerErrors);

            code.Text = "public class Broken {";
            Assert.Null(code.Compile(null, null));
            Assert.NotEmpty(code.CompilerErrors);

            // A source file given by its path is compiled in the language its extension names.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".cs");
            System.IO.File.WriteAllText(file, Code);
            try
            {
                Assert.True(CodeNamespace.CompileExe(file));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
