/*
 * Checks, without a WPF runtime, that the 2017 main window's menu can open every view it names.
 * Each MenuItem's CommandParameter in the copied MainWindow.xaml is read as a type name and looked
 * up among the top-level types of the built view assembly, read through
 * System.Reflection.Metadata. Each name must exist, have a parameterless .ctor and reach
 * WPF.MDI.MdiChild through its base types. The handles these lookups use are valid only while the
 * PEReader and stream are open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Xml.Linq;
using Xunit;

namespace AnnualReport.Tests.Year2017Views
{
    /// <summary>
    /// The 2017 entry window (004's MainWindow) opens a view by the type name its menu item sends:
    /// Type.GetType in 004's assembly, Activator.CreateInstance with no arguments, the result added
    /// to the MDI container as an MdiChild. The test host has no WPF runtime, so the built assembly
    /// is read by metadata.
    /// </summary>
    public class MainWindowMenuTests
    {
        [Fact]
        public void EveryMenuItemNamesAnMdiChildMadeWithoutArguments()
        {
            XNamespace wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            var typeNames = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Year2017Views", "MainWindow.xaml"))
                .Descendants(wpf + "MenuItem").Select(m => (string)m.Attribute("CommandParameter")).ToList();
            Assert.Contains("Beldevo.Year_2017_Rep.View.sjsb.sjsb_2015", typeNames);
            // Distinct drops repeats, so two menu items sending the same type name make the counts
            // differ.
            Assert.Equal(typeNames.Count, typeNames.Distinct().Count());

            using (var stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Beldevo.Year_2017_Rep.View.dll")))
            using (var pe = new PEReader(stream))
            {
                var md = pe.GetMetadataReader();
                // Keys take the menu's form, namespace + "." + name; nested types are left out
                // because their name lacks the enclosing type, and ToDictionary throws on a
                // repeated key.
                var types = md.TypeDefinitions.Select(h => md.GetTypeDefinition(h)).Where(t => !t.IsNested)
                    .ToDictionary(t => md.GetString(t.Namespace) + "." + md.GetString(t.Name));
                foreach (string typeName in typeNames)
                {
                    Assert.True(types.ContainsKey(typeName), typeName);
                    Assert.Contains(types[typeName].GetMethods().Select(h => md.GetMethodDefinition(h)), m =>
                        md.GetString(m.Name) == ".ctor" && (m.Attributes & System.Reflection.MethodAttributes.Public) != 0 && ParameterCount(md, m) == 0);
                    string name = typeName;
                    // The walk continues while the base is defined in this assembly; the first
                    // base from another assembly ends it, as in view → local base →
                    // WPF.MDI.MdiChild.
                    while (types.ContainsKey(name))
                    {
                        EntityHandle baseType = types[name].BaseType;
                        name = baseType.Kind == HandleKind.TypeDefinition
                            ? FullName(md, md.GetTypeDefinition((TypeDefinitionHandle)baseType).Namespace, md.GetTypeDefinition((TypeDefinitionHandle)baseType).Name)
                            : FullName(md, md.GetTypeReference((TypeReferenceHandle)baseType).Namespace, md.GetTypeReference((TypeReferenceHandle)baseType).Name);
                    }
                    Assert.True(name == "WPF.MDI.MdiChild", typeName + " → " + name);
                }
            }
        }

        private static string FullName(MetadataReader md, StringHandle ns, StringHandle name)
        {
            return md.GetString(ns) + "." + md.GetString(name);
        }

        private static int ParameterCount(MetadataReader md, MethodDefinition method)
        {
            BlobReader signature = md.GetBlobReader(method.Signature);
            // Skips the header byte; a constructor is never generic, so the next compressed
            // integer is its parameter count, 0 for .ctor().
            signature.ReadSignatureHeader();
            return signature.ReadCompressedInteger();
        }
    }
}
