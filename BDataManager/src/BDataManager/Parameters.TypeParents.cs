/*
 * Walks the IParent ParentObject chain up to its top or to the nearest ancestor of a given type.
 */
using System;
using System.Collections.ObjectModel;

using ZalriLor;
using ZalriLor.Interfaces;

using Col;


namespace BDataManager
{
	public partial class Parameters : KeyedCollection<string, Parameter>, IBListCollection, IParent, IXMLSupport, IDisposable
	{
		private object _parentObject = null;

		public object ParentObject
		{
			get
			{
				return _parentObject;
			}
			set
			{
				_parentObject = value;
			}
		}

		public object GetTopParent()
		{
			object P = this;
			
			// Stops at an object that is not IParent or has no parent, so with no parent it
			// returns this.
			while(P is IParent && (P as IParent).ParentObject != null)
			{
				P = (P as IParent).ParentObject;
			}
			
			return P;
		}

		public object GetFirstTypeParent(string type)
		{
			object P = _parentObject;
			
			// Starts at the parent and matches only the exact simple type name; null when the
			// chain ends.
			while(P != null && !P.GetType().Name.Equals(type))
			{
				P = (P is IParent) ? (P as IParent).ParentObject : null;
			}
			
			return P;
		}

		public object GetFirstTypeParent(Type type)
		{
			object P = _parentObject;
			
			// IsInstanceOfType also matches subclasses and implemented interfaces.
			while(P != null && !type.IsInstanceOfType(P))
			{
				P = (P is IParent) ? (P as IParent).ParentObject : null;
			}
			
			return P;
		}
	}
}
