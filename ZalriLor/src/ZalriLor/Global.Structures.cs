/*
 * Declares the contracts shared by the library's objects: walking up a chain of parents, carrying
 * a Guid identity, an order index or a key, writing to and reading from XML, and reporting
 * attached functions; plus the two fixed output targets.
 */
#region Library Imports...
using System;
using System.Collections.ObjectModel;
using System.Xml;
#endregion // Library Imports...

namespace ZalriLor
{
    #region Interfaces
    namespace Interfaces
    {
        public interface IParent
        {
            object GetTopParent();
            object GetFirstTypeParent(string type);
            object GetFirstTypeParent(Type type);
            object ParentObject { get; set; }
        } // IParent


        public interface IIdentifiedMember
        {
            Guid IMID { get; set; }
        } // IIdentifiedMember


        /// <summary>
        /// Extends IComparable, so an implementer must supply both an order index and a comparison.
        /// </summary>
        public interface IOrdered : System.IComparable
        {
            int OrderIndex { get; set; }
        } // IOrdered


        public interface IBaseKeyOwner
        {
            string Key { get; set; }
            /// <summary>
            /// Has only a getter, unlike Key.
            /// </summary>
            string BaseKey { get; }
        } // IBaseKeyOwner


        public interface IBListCollection
        {
            Col.BListCollection GetBListCollection();
        } // IBListCollection


        public interface IXMLSupport
        {
            XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options);

            bool XMLNodeSet(XmlNode node, string password, int options);
        }


        public interface IAttachedFunctionOwner
        {
            /// <summary>
            /// Takes the collection by reference, so an implementer may replace it as well as fill
            /// it.
            /// </summary>
            void GetAttachedFunctions(ref Collection<string> attachedFunctions);
        }
    } // Interfaces
    #endregion // Interfaces

    #region Basic Enumeration Types
    public enum FixedOutputFormats : int
    {
        Screen = 0,
        Printer = 1
    } // FixedOutputFormats
    #endregion // Basic Enumeration Types
} // ZalriLor
