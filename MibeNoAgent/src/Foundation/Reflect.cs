using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Timers;

namespace MibeNo.Foundation
{
	///
	/// Utilities for reflection operations
	///
	public class Reflect
	{
		// Represents the "<null>" string in descriptions of objects and values
		private static readonly string nullString = "<null>";

		
		/// Gets a public property or field value from an object.
		/// <param name = "declaringObject">the declaring object containing the property or field</param>
		/// <param name = "memberInfo">the member info of the property or field on the declaring obej</param>
		/// <returns>true if the member info is a public field or a publicly accessible property</returns>
		public static bool GetStateMember( object declaringObject, MemberInfo memberInfo ) {
			// Callers of this overload get only the public-access answer; the value is discarded.
			object value = null;
			Type terminaltype = typeof(Object);
			return GetStateMember( declaringObject, memberInfo, out value, out terminaltype );
		}

				
		/// Retrieves the value of a given property or field, and determines whether it is
		/// publicly accessible.
		/// <param name = "declaringObject">the object to which the property or field belongs</param>
		/// <param name = "memberInfo">the property or field</param>
		/// <param name = "value">the value of the property or field</param>
		/// <returns>return true if the item is publicly accessible</returns>
		public static bool GetStateMember( object declaringObject, MemberInfo memberInfo, out object value, out Type valueType ) {
			value = null;
			valueType = typeof(object);

			//
			// first see if it is a property
			//
			PropertyInfo propertyInfo = memberInfo as PropertyInfo;

			//
			// check public access
			//
			if (propertyInfo!=null) {
				// A property without a public getter makes GetGetMethod return null, which throws
				// here.
				if (!propertyInfo.GetGetMethod().IsPublic) {
					return false;
				}
				// Indexed properties need index arguments, so they are not state members.
				if (propertyInfo.GetIndexParameters().Length > 0) {
					return false;
				}
				value = propertyInfo.GetValue( declaringObject, null );
				valueType = propertyInfo.PropertyType;
				return true;
			}

			// check to see if it is a field
			FieldInfo fieldInfo = memberInfo as FieldInfo;

			// check public access
			if (fieldInfo != null) {
				if (!fieldInfo.IsPublic) {
					return false;
				}
				value = fieldInfo.GetValue( declaringObject );
				valueType = fieldInfo.FieldType;
				return true;
			}		

			// Methods, events, constructors and nested types are not state members.
			return false;			
		}
				
		/// Generates a string describing a value.
		/// Uses the TypeConverter API to describe the value if the value
		/// has a TypeConverter.
		/// <param name = "value">value to inspect</param>
		/// <returns>description of the value, or the string <null></returns>
		public static string DescribeValue( object value ) {
			if (value == null) {
				return nullString;
			} 

			string description = string.Empty;
			// GetConverter always returns a converter, at least the base TypeConverter, so the
			// else branch does not run in practice.
			TypeConverter converter = TypeDescriptor.GetConverter( value.GetType() );
			if (converter != null) {
				description = (string) converter.ConvertTo( value, typeof( string) );
			} else {
				description = Convert.ToString( value );
			}
			return description;			
		}

		
		/// Generates a verbose multiline string description of an object.
		/// <param name = "obj">the object to examine</param>
		/// <returns>string representing the metadata of the object</returns>
		public static string DescribeObject( object obj ) {			
			return DescribeObject( obj, StringFormatInfo.Default, true );
		}

		
		/// Generates a verbose multiline string description of an object.
		/// <param name = "obj">the object to examine</param>
		/// <param name = "includeMemberTypes">true to include field and property types in the description</param>
		/// <returns>string representing the metadata of the object</returns>
		public static string DescribeObject( object obj, bool includeMemberTypes ) {
			return DescribeObject( obj, StringFormatInfo.Default, includeMemberTypes );
		}
		
		public static string DescribeObject( object obj, StringFormatInfo formatInfo, bool includeMemberTypes ) {
			return DescribeObject( obj, formatInfo, includeMemberTypes, false );
		}
		
		public static string DescribeObject( object obj, StringFormatInfo formatInfo, bool includeMemberTypes, bool alwaysReflect ) {
			if (obj == null) {
				return nullString;
			}

			Type objType = obj.GetType();

			// If ToString is overridden its result is used instead of the member dump.
			if ( false == alwaysReflect ) {
				//
				// check if a string conversion has been defined for this type.
				// if so, return that value to the caller.
				//
				var text = obj.ToString();
				// "ToString" is overridable. so, we'll compare - kind of lame. ya' know.
				var quickText = objType.ToString();
				// The default ToString returns the type's full name, so a match means no override.
				if (text != quickText) {
					return text;
				}
			}
			
			
			//
			// stringbuilder for storing results
			//
			StringBuilder fieldInfo = new StringBuilder();
			
			//
			// beginning of dump for this object
			//
			fieldInfo.Append( formatInfo.SetPrefix );
			
			//
			// do for all public instance properties and fields
			//
			foreach( MemberInfo memberInfo in objType.GetMembers() ) {
				object memberState = null;
				Type memberStateType;

				if (GetStateMember( obj, memberInfo, out memberState, out memberStateType )) {
					fieldInfo.Append( formatInfo.RecordPrefix );
				
					// append name
					fieldInfo.Append( formatInfo.NamePrefix );
					fieldInfo.Append( memberInfo.Name );

					// append type
					if (includeMemberTypes) {
					fieldInfo.Append( formatInfo.MetaDataPrefix );
						// The type name is used as a format string, so a name containing braces
						// would throw.
						fieldInfo.AppendFormat( memberStateType.Name, new object[] {} );
					fieldInfo.Append( formatInfo.MetaDataSuffix );
					}
					fieldInfo.Append( formatInfo.NameSuffix );
					
					// append value
					fieldInfo.Append( formatInfo.ValuePrefix );
						// Member values are described with DescribeValue and not reflected
						// recursively.
						fieldInfo.Append( DescribeValue( memberState ) );
					fieldInfo.Append( formatInfo.ValueSuffix );
					fieldInfo.Append( formatInfo.RecordSuffix );
				} 
			}
			// end of dump of this object
			fieldInfo.Append( formatInfo.SetSuffix );
			
			// return generated fieldinfo
			return fieldInfo.ToString();
		}
	}
}
