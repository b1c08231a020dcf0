// Stand-in for Unity's script attributes (SerializeField, RequireComponent) and the UnityEngine.UI
// namespace, which a file imports without using anything from it.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic { }
}
