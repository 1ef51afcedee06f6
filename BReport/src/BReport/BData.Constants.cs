using System;
using System.Xml.Linq;

namespace BReport
{
    public static partial class BData
    {
        /// <summary>
        /// The SQL pieces the document folder queries are built from (BDocumentsUI
        /// ProcessDocumentFolderDocumentParameterData). Their texts are not in the tree, so each
        /// piece comes back as its own name.
        /// </summary>
        public static class Constants
        {
            public const string AND = nameof(AND);
            public const string CR = nameof(CR);
            public const string CRRP = nameof(CRRP);
            public const string LepiBr = nameof(LepiBr);
            public const string ObjectRelationDataEvent = nameof(ObjectRelationDataEvent);
            public const string RP = nameof(RP);
            public const string RepiBr = nameof(RepiBr);
            public const string cAndType = nameof(cAndType);
            public const string cDirectJoin = nameof(cDirectJoin);
            public const string cDirectSelect = nameof(cDirectSelect);
            public const string cDirectWhere = nameof(cDirectWhere);
            public const string cEscapeFrom = nameof(cEscapeFrom);
            public const string cExists = nameof(cExists);
            public const string cExistsFormat = nameof(cExistsFormat);
            public const string cInheritedAliasClass = nameof(cInheritedAliasClass);
            public const string cInheritedAliasExplosion = nameof(cInheritedAliasExplosion);
            public const string cInheritedAliasKey = nameof(cInheritedAliasKey);
            public const string cInheritedAliasName = nameof(cInheritedAliasName);
            public const string cInheritedAliasProperty = nameof(cInheritedAliasProperty);
            public const string cInheritedAliasRight = nameof(cInheritedAliasRight);
            public const string cInheritedAliasType = nameof(cInheritedAliasType);
            public const string cInheritedCastBoolean = nameof(cInheritedCastBoolean);
            public const string cInheritedCastDate = nameof(cInheritedCastDate);
            public const string cInheritedCastDecimal = nameof(cInheritedCastDecimal);
            public const string cInheritedCastInteger = nameof(cInheritedCastInteger);
            public const string cInheritedCastText = nameof(cInheritedCastText);
            public const string cInheritedColumn = nameof(cInheritedColumn);
            public const string cInheritedFirstColumn = nameof(cInheritedFirstColumn);
            public const string cInheritedJoinFormat = nameof(cInheritedJoinFormat);
            public const string cInheritedNamePropBoolean = nameof(cInheritedNamePropBoolean);
            public const string cInheritedNamePropDate = nameof(cInheritedNamePropDate);
            public const string cInheritedNamePropDecimal = nameof(cInheritedNamePropDecimal);
            public const string cInheritedNamePropInteger = nameof(cInheritedNamePropInteger);
            public const string cInheritedNamePropText = nameof(cInheritedNamePropText);
            public const string cInheritedPropertyValueFormat = nameof(cInheritedPropertyValueFormat);
            public const string cInheritedSelect = nameof(cInheritedSelect);
            public const string cInheritedSqlBoolean = nameof(cInheritedSqlBoolean);
            public const string cInheritedSqlDate = nameof(cInheritedSqlDate);
            public const string cInheritedSqlDecimal = nameof(cInheritedSqlDecimal);
            public const string cInheritedSqlInteger = nameof(cInheritedSqlInteger);
            public const string cInheritedSqlText = nameof(cInheritedSqlText);
            public const string cJoinBoolean = nameof(cJoinBoolean);
            public const string cJoinDate = nameof(cJoinDate);
            public const string cJoinDecimal = nameof(cJoinDecimal);
            public const string cJoinInteger = nameof(cJoinInteger);
            public const string cJoinText = nameof(cJoinText);
            public const string cNamePropBoolean = nameof(cNamePropBoolean);
            public const string cNamePropDate = nameof(cNamePropDate);
            public const string cNamePropDecimal = nameof(cNamePropDecimal);
            public const string cNamePropInteger = nameof(cNamePropInteger);
            public const string cNamePropText = nameof(cNamePropText);
            public const string cPropertyValueFormat = nameof(cPropertyValueFormat);
            public const string cSqlBoolean = nameof(cSqlBoolean);
            public const string cSqlDate = nameof(cSqlDate);
            public const string cSqlDecimal = nameof(cSqlDecimal);
            public const string cSqlInteger = nameof(cSqlInteger);
            public const string cSqlPropertyTypeDimension = nameof(cSqlPropertyTypeDimension);
            public const string cSqlPropertyTypeFolder = nameof(cSqlPropertyTypeFolder);
            public const string cSqlText = nameof(cSqlText);
            public const string cTransferBetween = nameof(cTransferBetween);
            public const string cTransferJoinBoolean = nameof(cTransferJoinBoolean);
            public const string cTransferJoinDate = nameof(cTransferJoinDate);
            public const string cTransferJoinDecimal = nameof(cTransferJoinDecimal);
            public const string cTransferJoinInteger = nameof(cTransferJoinInteger);
            public const string cTransferJoinText = nameof(cTransferJoinText);
            public const string cTransferNamePropBoolean = nameof(cTransferNamePropBoolean);
            public const string cTransferNamePropDate = nameof(cTransferNamePropDate);
            public const string cTransferNamePropDecimal = nameof(cTransferNamePropDecimal);
            public const string cTransferNamePropInteger = nameof(cTransferNamePropInteger);
            public const string cTransferNamePropText = nameof(cTransferNamePropText);
            public const string cTransferSelect = nameof(cTransferSelect);
            public const string cTransferSqlBoolean = nameof(cTransferSqlBoolean);
            public const string cTransferSqlDate = nameof(cTransferSqlDate);
            public const string cTransferSqlDecimal = nameof(cTransferSqlDecimal);
            public const string cTransferSqlInteger = nameof(cTransferSqlInteger);
            public const string cTransferSqlText = nameof(cTransferSqlText);
            public const string cTransferWhere = nameof(cTransferWhere);
            public const string cValueId = nameof(cValueId);
            public const string cValueName = nameof(cValueName);
            public const string cWhere = nameof(cWhere);
        }

        /// <summary>
        /// Lists of document properties as the folder queries look them up.
        /// </summary>
        public static class Util
        {
            /// <summary>
            /// Adds each property of the class definition to the list under its key, with the key
            /// as its tag reference and the parameter type of its editing parameter as its type.
            /// </summary>
            public static void GetValueList(BDocumentsUI.BDocumentProperties properties, ref Col.BListCollection list)
            {
                if (properties == null)
                    return;
                foreach (BDocumentsUI.BDocumentProperty property in properties)
                {
                    Col.BListItem item = list.Add(property.Key, property);
                    item.TagReference = property.Key;
                    item.Type = (int)(property.Parameter != null ? property.Parameter.ParameterType : FilterComponents.ParameterTypes.Unknown);
                }
            }

            /// <summary>
            /// The list a value list XML holds: one item per element, keyed by its Name, its Type
            /// kept as the item's value list.
            /// </summary>
            public static Col.BListCollection ValueListToListCollection(string xml)
            {
                Col.BListCollection list = new Col.BListCollection();
                foreach (XElement element in XElement.Parse(xml).Elements())
                {
                    string name = (string)element.Attribute("Name");
                    Col.BListItem item = list.Add(name, name);
                    item.TagReference = name;
                    item.ValueList = (string)element.Attribute("Type");
                }
                return list;
            }

            /// <summary>
            /// The key an execution of a document class is kept under.
            /// </summary>
            public static string GetExecutionKey(string classKey, string name)
            {
                return classKey + "." + name;
            }

            public static BDocumentsUI.ProcessDocumentFolderDataRequestData NewProcessDocumentFolderDataRequestData()
            {
                return new BDocumentsUI.ProcessDocumentFolderDataRequestData();
            }
        }
    }
}
