/*
 * Lists the two expression languages; ExtendedDataGridObjectColumn passes the selected one to
 * ExpressionEngine.Evaluate.
 */
namespace Lanreria.ExtendedDataGrid
{
	public enum CodeLanguage{CSharp,VBNet}
}
