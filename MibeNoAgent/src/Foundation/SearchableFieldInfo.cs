/*
 * Describes a searchable field and builds a contains-style LIKE filter for it in DataColumn
 * expression syntax.
 */
using System;
using System.Text;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
  public class SearchableFieldInfo
  {
    public SearchableFieldInfo()
    {
    }

    public SearchableFieldInfo(string name, Type type)
    {
      this.fieldName = name;
      this.fieldType = type;
    }

    private string fieldName;

    public string FieldName
    {
      get { return this.fieldName; }
      set { this.fieldName = value; }
    }

    private Type fieldType;

    public Type FieldType
    {
      get { return this.fieldType; }
      set { this.fieldType = value; }
    }

    public string FormatLikeExpression(string term)
    {
      // For example, field Name and term "50%'s" give "[Name] LIKE '*50[%]''s*'"; a null term
      // gives '**'.
      return String.Format("[{0}] LIKE '*{1}*'", this.fieldName, EscapeLikeValue(term));
    }

    private static string EscapeLikeValue(string value)
    {
      if (value == null)
      {
        return null;
      }

      StringBuilder sb = new StringBuilder(value.Length);
      foreach (char ch in value)
      {
        // Wildcards and brackets are wrapped in brackets so they match literally, and quotes are
        // doubled so the term cannot end the string literal.
        if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
          sb.Append('[').Append(ch).Append(']');
        else if (ch == '\'')
          sb.Append("''");
        else
          sb.Append(ch);
      }
      return sb.ToString();
    }
  }
}
