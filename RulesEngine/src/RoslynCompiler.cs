/*
 * Compiles C# source text with Roslyn against every assembly the running process lists as a
 * trusted platform assembly, and returns the outcome as the CodeDom CompilerResults. The file
 * entry point only reads each file's text and hands it to the source entry point. Errors and
 * warnings become CompilerError entries. On success the assembly is either loaded into the process
 * or written to OutputAssembly.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;

namespace RulesEngine
{
    /// <summary>
    /// CodeDomProvider.CompileAssemblyFromSource/FromFile throw on .NET 10: the formula code is
    /// compiled here with Roslyn instead, and the outcome comes back as the CompilerResults the
    /// callers read (Errors, CompiledAssembly, PathToAssembly).
    /// </summary>
    public static class RoslynCompiler
    {
        public static CompilerResults CompileAssemblyFromSource(CompilerParameters cp, params string[] sources)
        {
            var trees = sources.Select(s => CSharpSyntaxTree.ParseText(s)).ToArray();
            // The generated code names only the core library (System, collections, text).
            var references = ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator)
                .Select(p => MetadataReference.CreateFromFile(p)).ToArray();
            // Without an OutputAssembly, each call gets a fresh GUID-based name, so repeated
            // in-memory compiles don't share an assembly name; "out\Rules.dll" gives "Rules".
            string name = string.IsNullOrEmpty(cp.OutputAssembly) ? "FormulaCSRun" + Guid.NewGuid().ToString("N") : Path.GetFileNameWithoutExtension(cp.OutputAssembly);
            var compilation = CSharpCompilation.Create(name, trees, references, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            CompilerResults cr = new CompilerResults(new TempFileCollection());
            using (var ms = new MemoryStream())
            {
                EmitResult result = compilation.Emit(ms);
                // Info and hidden diagnostics are dropped.
                foreach (Diagnostic d in result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error || d.Severity == DiagnosticSeverity.Warning))
                {
                    var span = d.Location.GetLineSpan();
                    // Roslyn counts lines and columns from 0 and CompilerError counts from 1,
                    // hence the +1 on each.
                    cr.Errors.Add(new CompilerError(span.Path, span.StartLinePosition.Line + 1, span.StartLinePosition.Character + 1, d.Id, d.GetMessage())
                    {
                        IsWarning = d.Severity == DiagnosticSeverity.Warning && !cp.TreatWarningsAsErrors
                    });
                }
                // A failed emit sets neither CompiledAssembly nor PathToAssembly, so callers learn
                // of the failure only through Errors.
                if (result.Success)
                {
                    // GenerateInMemory wins over OutputAssembly: the image is loaded from the
                    // bytes and nothing is written to disk.
                    if (cp.GenerateInMemory || string.IsNullOrEmpty(cp.OutputAssembly))
                    {
                        cr.CompiledAssembly = Assembly.Load(ms.ToArray());
                    }
                    else
                    {
                        File.WriteAllBytes(cp.OutputAssembly, ms.ToArray());
                        cr.PathToAssembly = cp.OutputAssembly;
                    }
                }
            }
            return cr;
        }

        public static CompilerResults CompileAssemblyFromFile(CompilerParameters cp, params string[] fileNames)
        {
            // Only the texts go on, with no file paths, so the diagnostics carry no file name.
            return CompileAssemblyFromSource(cp, fileNames.Select(File.ReadAllText).ToArray());
        }
    }
}
