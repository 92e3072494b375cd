using System;
using System.Collections;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Computes values by run-time compiling an expression and executing it.
	/// </summary>
	public class ExpressionEngine
	{

		/// <summary>
		/// Executes given code against the item and computes the result.
		/// </summary>
		/// <returns>
		/// A formatted string representation of the computed result.
		/// </returns>
		public static string Evaluate(string code, object item, CodeLanguage language)
		{
			Assembly tmpAsm;
			// The key joins the item's full type name with the code text. The same expression used
			// with two item types therefore gets two assemblies, because the generated GetValue
			// parameter is typed to the item's runtime type. item must not be null.
			string key = item.GetType().FullName + code;

			// eventually reuse previously compiled code
			if (AssemblyCache.ContainsKey(key)) 
			{
				tmpAsm = AssemblyCache.GetAssembly(key);
			} 
			else 
			{
				tmpAsm = CreateNewAssembly(code, item, language);
				// Only a successful compile reaches this line, because CreateNewAssembly throws on
				// errors. A failed expression is never cached and is compiled again on the next
				// call.
				AssemblyCache.Add(tmpAsm, key);
			}

			// create an instance of the newly compiled class
			// and execute the GetValue method
			Type t = tmpAsm.GetType("Temp.TempClass");
			// A new TempClass instance is created on every call. The generated class has no
			// fields, so the saving comes only from reusing the cached assembly.
			object tmpObj= Activator.CreateInstance(t);
			MethodInfo mi = t.GetMethod("GetValue");
			return Convert.ToString(mi.Invoke(tmpObj , new object[]{item}));
		}

		/// <summary>
		/// Runtime compiles the code and the added references and creates an assembly.
		/// </summary>
		static Assembly CreateNewAssembly(string code, 
			object item, CodeLanguage language)
		{
			// generate the code that will be compiled runtime
			CodeTypeDeclaration tempClass = new CodeTypeDeclaration("TempClass");
			tempClass.IsClass = true;

			CodeMemberMethod method = new CodeMemberMethod();
			method.Name = "GetValue";
			method.Attributes = MemberAttributes.Public;
			method.ReturnType = new CodeTypeReference(typeof(object));
			// The parameter uses the item's concrete runtime type, so the expression can use that
			// type's members directly through "item".
			method.Parameters.Add(new CodeParameterDeclarationExpression(item.GetType(), "item"));
			// The code goes in as-is as the returned expression. It must therefore be a single
			// expression in the chosen language, not a statement.
			method.Statements.Add(new CodeMethodReturnStatement(
				new System.CodeDom.CodeSnippetExpression(code)));
			tempClass.Members.Add(method);

			CodeCompileUnit unit = new CodeCompileUnit();

			CodeNamespace ns = new CodeNamespace("Temp");
			ns.Types.Add(tempClass);

			unit.Namespaces.Add(ns);

			CompilerParameters options = new CompilerParameters();
			options.GenerateInMemory = true;

			// build up reference assemblies
			// namely the entry assembly of the application
			ArrayList references = new ArrayList();
			// Only the entry assembly's location is referenced, so any type the expression names
			// must resolve from it or from the compiler's defaults.
			references.Add (System.Reflection.Assembly.GetEntryAssembly().Location);
			foreach (string s in references) 
			{
				options.ReferencedAssemblies.Add(s);
			}

			ICodeCompiler cmp = null;

			switch (language)
			{
				case CodeLanguage.CSharp:
					cmp = new CSharpCodeProvider().CreateCompiler();
					break;
				case CodeLanguage.VBNet:
					cmp = new VBCodeProvider ().CreateCompiler ();
					break;
			}

			CompilerResults results = cmp.CompileAssemblyFromDom(options, unit);

			// All compiler messages are joined one per line into the exception text.
			if (results.Errors.Count > 0)
			{
				string errors = string.Empty;
				foreach (CompilerError err in results.Errors)
				{
					if (errors != string.Empty) 
					{
						errors += "\n";
					}
					errors += err.ErrorText;
				}
				throw new ApplicationException("Could not compile:\n" + errors);
			}

			return results.CompiledAssembly;
		}

		/// <summary>
		/// Adds the references recursively.
		/// </summary>
		static void AddReferences(ArrayList list, Assembly ass)
		{
			foreach (AssemblyName asmName in ass.GetReferencedAssemblies()) 
			{
				 Assembly a = Assembly.Load(asmName.FullName);
				if (!list.Contains(a.Location))
				{
					list.Add(a.Location);
					AddReferences(list, a);
				}
			}
		}
	}
}
