/*
 * Calls a SOAP web service method by name without a compiled reference. It downloads the WSDL,
 * generates a SOAP 1.2 client proxy as CodeDOM, compiles it in memory, creates the named proxy
 * type and invokes the method through reflection. Any failure is logged through HyTrace and
 * returned as null, and an import with warnings also returns null. The download and compile repeat
 * on every call.
 */
using System;
using System.Net;
using System.CodeDom;
using Ralrabex.UICore;
using System.Web.Services.Description;
using System.Security.Permissions;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Ralrabex.ThirdParty.Util
{
	public static class HyWebServiceProxy
    {
        [System.Security.Permissions.SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public static object CallWebService(string strWebServiceAsmxUrl, string strServiceName, string MethodName, object[] args)
        {
            try
            {
                //Get WSDL File description 
                var client = new WebClient();
                // The service description is read from the asmx URL with "?wsdl" appended.
                var stream = client.OpenRead(strWebServiceAsmxUrl + "?wsdl");

                var serviceDescription = ServiceDescription.Read(stream);
                var importer = new ServiceDescriptionImporter();
                importer.ProtocolName = "Soap12"; // Use SOAP 1.2. 
                importer.AddServiceDescription(serviceDescription, null, null);

                importer.Style = ServiceDescriptionImportStyle.Client;
                importer.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;

                // Generate a proxy client. 
                var codeNamespace = new CodeNamespace();
                var unit = new CodeCompileUnit();
                unit.Namespaces.Add(codeNamespace);

                // Generate the proxy codes 
                var Warnings = importer.Import(codeNamespace, unit);

                // Import returns warning flags; any nonzero value skips compilation, and the
                // method returns null without logging.
                if (Warnings == 0)  // No Warnings 
                {
                    // Compile the assembly proxy with the appropriate references 
                    var provider = CodeDomProvider.CreateProvider("CSharp");

                    string[] assemblyReferences = new string[5] { "System.dll",
													"System.Web.Services.dll",
													"System.Web.dll", "System.Xml.dll", "System.Data.dll" };

                    var parms = new CompilerParameters(assemblyReferences);

                    var results = provider.CompileAssemblyFromDom(parms, unit);

                    if (results.Errors.Count > 0)
                    {
                        foreach (CompilerError oops in results.Errors)
                        {
                            HyTrace.WriteLineError("Compiler Error : " + oops.ErrorText);
                        }
                        // This exception is caught by the catch below, so the caller still gets
                        // null.
                        throw new System.Exception("Compile Error Occured calling webservice. Check Debug ouput window.");
                    }

                    // Create an instance of the Type object. 
                    var oObject = results.CompiledAssembly.CreateInstance(strServiceName);

                    // Get the mi MethodInfo for the xxx 
                    var mi = oObject.GetType().GetMethod(MethodName);

                    return mi.Invoke(oObject, args);
                }
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e.Message);
            }

            return null;
        }
    }
}
