// Stand-in for the common library's Expression<T>: a C# expression (after token expansion) compiled with the
// given assembly references and typed parameters, then evaluated.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;

namespace Drarovex.Common
{
    public class Expression<T>
    {
        private readonly TokenString text;
        private readonly Dictionary<string, MethodInfo> compiled = new Dictionary<string, MethodInfo>();

        public Expression(TokenString expression)
        {
            text = expression ?? throw new ArgumentNullException(nameof(expression));
        }

        /// <summary>Names of the assemblies the expression may use.</summary>
        public ICollection<string> References { get; } = new List<string>();

        public ParameterList Parameters { get; } = new ParameterList();

        /// <summary>Evaluates the expression; the arguments go to the parameters in the order they were added.</summary>
        /// <exception cref="InvalidOperationException">If the expression does not compile.</exception>
        public T Evaluate(params object[] arguments)
        {
            var source = text.Expand();
            if (!compiled.TryGetValue(source, out var method))
            {
                method = Compile(source);
                compiled[source] = method;
            }
            return (T)method.Invoke(null, arguments);
        }

        public override string ToString() => text.ToString();

        private MethodInfo Compile(string expression)
        {
            var options = new CompilerParameters { GenerateInMemory = true };
            options.ReferencedAssemblies.Add("System.dll");
            options.ReferencedAssemblies.Add("System.Core.dll");
            foreach (var name in References.Distinct())
            {
                options.ReferencedAssemblies.Add(Locate(name));
            }
            var parameters = string.Join(", ", Parameters.Select(p => p.Value + " " + p.Key));
            var code = "public static class ExpressionHolder { public static " + typeof(T).FullName + " Evaluate(" +
                       parameters + ") { return (" + expression + "); } }";
            using (var provider = new CSharpCodeProvider())
            {
                var results = provider.CompileAssemblyFromSource(options, code);
                if (results.Errors.HasErrors)
                {
                    var first = results.Errors.Cast<CompilerError>().First(e => !e.IsWarning);
                    throw new InvalidOperationException($"The expression '{expression}' is not valid: {first.ErrorText}");
                }
                return results.CompiledAssembly.GetType("ExpressionHolder").GetMethod("Evaluate");
            }
        }

        private static string Locate(string name)
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
            return (loaded ?? Assembly.Load(name)).Location;
        }

        /// <summary>Parameter names with their type names, in the order they were added.</summary>
        public class ParameterList : List<KeyValuePair<string, string>>
        {
            public void Add(string name, string typeName) => Add(new KeyValuePair<string, string>(name, typeName));
        }
    }
}
