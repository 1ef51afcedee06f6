/*
 * Runs a snippet of Visual Basic at run time: Eval wraps the code as the body of a function
 * EvaluateIt in a class Calculator, compiles it in memory with VBCodeProvider, creates the class
 * through reflection and returns what the function returns. On compile errors the errors are
 * stored in CompilerErrors and null is returned; any other failure also gives null.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using System.Xml;
using System.Data.SqlClient;
using System.Security.Cryptography;
using ZalriLor.Interfaces;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.VisualBasic;

namespace ZalriLor
{
    public class Evaluate
    {
        private CompilerErrorCollection _CompilerErrors;

        public Evaluate()
        {
            _CompilerErrors = new CompilerErrorCollection();
        }

        /// <summary>
        /// Replaced only when a compilation fails, so after a successful Eval it still holds the
        /// errors of the last failing call.
        /// </summary>
        public CompilerErrorCollection CompilerErrors
        {
            get { return _CompilerErrors; }
            set { _CompilerErrors = value; }
        }

        public object Eval(string code)
        {
            VBCodeProvider CodeProvider = new VBCodeProvider();

            CompilerParameters param = new CompilerParameters();

            CompilerResults cr;

            Assembly assembly;
            object Instance = null;
            object returnValue = null;
            MethodInfo mi;
            Type type;

            try
            {
                // The snippet may use Linq, XML Linq and DataSet types because these assemblies
                // are referenced here and matching Imports lines are written into the source
                // below.
                param.ReferencedAssemblies.Add("System.Linq.dll");
                param.ReferencedAssemblies.Add("System.Xml.Linq.dll");
                param.ReferencedAssemblies.Add("System.Core.dll");
                param.ReferencedAssemblies.Add("System.Data.dll");
                param.CompilerOptions = "/Optimize";
                param.GenerateInMemory = true;

                StringBuilder source = new StringBuilder("");

                source.Append("imports System" + Environment.NewLine);
                source.Append("imports System.Linq" + Environment.NewLine);
                source.Append("imports System.Xml.Linq" + Environment.NewLine);
                source.Append("imports System.Core" + Environment.NewLine);
                source.Append("imports System.Data" + Environment.NewLine);
                source.Append("imports System.Data.DataSetExtensions" + Environment.NewLine);
                source.Append("imports System.Text" + Environment.NewLine);
                source.Append("Public Class Calculator" + Environment.NewLine);
                source.Append("Public Function EvaluateIt() As Object" + Environment.NewLine);
                // The code is inserted verbatim between the function header and End Function;
                // nothing is escaped or checked first.
                source.Append(code + Environment.NewLine);
                source.Append("End Function" + Environment.NewLine);
                source.Append("End Class" + Environment.NewLine);

                try
                {
                    cr = CodeProvider.CompileAssemblyFromSource(param, source.ToString());

                    if (cr.Errors.HasErrors)
                    {
                        this.CompilerErrors = cr.Errors;
                        // This exception is caught by the inner catch below, so Eval returns null
                        // and the reason is visible only through CompilerErrors.
                        throw new Exception("There are errors in the code, please correct them.");
                    }
                    else
                    {
                        assembly = cr.CompiledAssembly;
                        // The name must match the class declared in the generated source above,
                        // which declares no namespace.
                        Instance = assembly.CreateInstance("Calculator");
                        type = Instance.GetType();
                        mi = type.GetMethod("EvaluateIt");

                        returnValue = mi.Invoke(Instance, null);
                        return returnValue;
                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }
    }
}
