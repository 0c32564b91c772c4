/*
 * Internal struct holding a member's MemberInfo, its Type and whether it is a field.
 */
using System;
using System.Reflection;

namespace HSP.LitJson {
	internal struct PropertyMetadata {
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}
}
