/*
 * Compiles C# method bodies at run time into in-memory assemblies and runs them. Each source
 * string becomes the body of a public method in a public class named ClassName, so it must contain
 * its own return of returnType. Prepare compiles once and keeps the instance and MethodInfo, so
 * EvalPrepared can run that body many times with a new object[] x. Evaluate compiles and runs a
 * parameterless body on every call, and a compile failure in either path throws one Exception
 * holding the generated code and all error texts.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Text;

namespace CyvaRia
{
    /// <summary>Dynamically makes a class with a method containing the eval code</summary>
    public class Evaluator : IDisposable
    {
        /// <summary>
        /// Name given to the generated method and used to find it again by reflection.
        /// </summary>
        private const string methodName = "MemMethod";
        private readonly CSharpCodeProvider cscp;
        private readonly CompilerParameters options;
        private object instance;
        private MethodInfo methodInfo;
        /// <summary>
        /// Used both in the class declaration and in GetType; the generated class has no namespace,
        /// so the bare name finds it. Changing it after Prepare does not affect EvalPrepared, which
        /// uses the stored type.
        /// </summary>
        public string ClassName { get; set; } = "Evaluated";

        public Evaluator()
        {
            cscp = new CSharpCodeProvider();
            // Compiled into memory as a library, and no ReferencedAssemblies are added.
            options = new CompilerParameters
            {
                GenerateInMemory = true,
                GenerateExecutable = false,
                IncludeDebugInformation = false
            };
        }

        public void Prepare(string returnType, string source)
        {
            var code = new StringBuilder();
            // Braces are doubled because AppendFormat treats single ones as placeholders; source
            // is inserted as written, with the arguments available as x.
            code.AppendFormat(@"using System;
                                          public class {0}
                                          {{
                                             public {1} {2}(object[] x)
                                             {{
                                                {3}
                                             }}
                                          }}", ClassName, returnType, methodName, source);
            var cr = cscp.CompileAssemblyFromSource(options, code.ToString());
            if (cr.Errors.HasErrors)
            {
                var builder = new StringBuilder();
                // The generated code is framed by blank lines and followed by one line per error.
                builder.AppendFormat("{0}{1}{0}", Environment.NewLine, code);
                foreach (CompilerError error in cr.Errors)
                    builder.AppendFormat("{0}{1}", error.ErrorText, Environment.NewLine);
                throw new Exception(builder.ToString());
            }
            var t = cr.CompiledAssembly.GetType(ClassName);
            methodInfo = t.GetMethod(methodName);
            // The compiled method and instance stay until the next Prepare replaces them.
            instance = Activator.CreateInstance(t);
        }

        public T EvalPrepared<T>(object[] param)
        {
            if (instance == null || methodInfo == null)
                throw new NullReferenceException("Must call Prepare before EvalPrepared");
            // Invoke takes an array of arguments, and the method's single parameter is itself
            // object[], so param is wrapped in an outer array rather than spread into separate
            // arguments. T must match returnType, e.g. a body declared int read as int.
            return (T)methodInfo.Invoke(instance, new object[] { param });
        }

        public T Evaluate<T>(string returnType, string source)
        {
            var code = new StringBuilder();
            code.AppendFormat(@"using System;
                                          public class {0}
                                          {{
                                             public {1} {2}()
                                             {{
                                                {3}
                                             }}
                                          }}", ClassName, returnType, methodName, source);
            var cr = cscp.CompileAssemblyFromSource(options, code.ToString());
            if (cr.Errors.HasErrors)
            {
                var builder = new StringBuilder();
                builder.AppendFormat("{0}{1}{0}", Environment.NewLine, code);
                foreach (CompilerError error in cr.Errors)
                    builder.AppendFormat("{0}{1}", error.ErrorText, Environment.NewLine);
                throw new Exception(builder.ToString());
            }
            var t = cr.CompiledAssembly.GetType(ClassName);
            var mi = t.GetMethod(methodName);
            var o = Activator.CreateInstance(t);
            // Invoked with no arguments, matching the parameterless method generated above.
            return (T)mi.Invoke(o, null);
        }

        /// <summary>Evaluates source code where the result type must be string.</summary>
        public string Evaluate(string source)
        {
            return Evaluate<string>("string", source);
        }

        /// <summary>Evaluates source code where the result type must be string and takes a number as input.</summary>
        public string EvaluateNumber(string source)
        {
            // Empty input gives "0" without compiling.
            if (source == "")
                return "0";
            // source is an expression: "2*3" becomes return System.Convert.ToString(2*3); and
            // yields "6".
            return Evaluate(string.Format("return System.Convert.ToString({0});", source));
        }

        /// <summary>Frees the compiler</summary>
        public void Dispose()
        {
            cscp.Dispose();
        }
    }
}
