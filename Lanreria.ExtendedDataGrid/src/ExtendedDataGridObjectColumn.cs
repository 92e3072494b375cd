/*
 * A read-only column whose displayed value is the result of evaluating CodeToEvaluate. The input
 * is either the bound member value or the whole row object, chosen by EvaluateItem.
 * GetColumnValueAtRow hands that input and ExpressionLanguage to ExpressionEngine.Evaluate. A null
 * or DBNull input shows null without evaluating.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// MemberItem evaluates the bound property value; RowItem evaluates the entire list item at the
	/// row.
	/// </summary>
	public enum EvaluateItemType{MemberItem,RowItem}

	public class ExtendedDataGridObjectColumn:DataGridTextBoxColumn
	{
		private string _expression;
		private EvaluateItemType _evaluateItem;
		private CodeLanguage _expressionLanguage;

		[ DefaultValue(CodeLanguage.CSharp) ] 
		public CodeLanguage ExpressionLanguage
		{
			get{return _expressionLanguage;}
			set{_expressionLanguage = value;}
		}
		[ DefaultValue(EvaluateItemType.MemberItem) ] 
		public EvaluateItemType EvaluateItem
		{
			get{return _evaluateItem;}
			set{_evaluateItem = value;}
		}
		/// <summary> 
		/// Always true; the column's values cannot be modified in the DataGrid.
		/// </summary> 
		public override bool ReadOnly
		{ 
			get
			{ 
				return true; 
			} 
			set 
			{ 
				// The incoming value is ignored and the base is always set to read-only, matching
				// the getter.
				base.ReadOnly = true; 
			} 
		}
		/// <summary>
		/// An expression used to evaluate the column.
		/// </summary>
		public string CodeToEvaluate
		{
			get {return _expression;}
			set {_expression = value;}
		}
		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object value = null;
			switch (EvaluateItem)
			{
				case EvaluateItemType.MemberItem:
					value = base.GetColumnValueAtRow(source,rowNum);
					break;
				case EvaluateItemType.RowItem:
					value = source.List[rowNum];
					break;
			}

			// Both null and DBNull short-circuit to null, so the expression never receives an
			// empty database value.
			if (value != null && value != System.DBNull.Value)
				return ExpressionEngine.Evaluate(CodeToEvaluate,value,ExpressionLanguage);
			else
				return null;
		}
	}
}
