/*
 * Item record shaped for XmlSerializer: the Item base in this file supplies the article number,
 * and ItemFull adds barcodes, texts, prices, multipacks, softlinks, attributes and item flags.
 * Boolean flags are kept in bool fields behind XmlIgnore properties and reach the XML as "T"/"F"
 * strings through companion Xml* properties. The classes below the main one shape the nested
 * elements. ToString builds a short readable summary from the article number, first text and first
 * barcodes.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using VELRENIA.General.DatabaseEntity.GenericProperties;

namespace VELRENIA.General.DatabaseEntity.Set
{
    /// <summary>
    /// The base Item here is the class of that name declared later in this namespace, not
    /// DatabaseEntity.Item, because the enclosing namespace is searched first. ArticleNumber
    /// therefore comes from that class.
    /// </summary>
    public class ItemFull:Item
    {
        private MessageType FItemType;
        private int FInternalId;
        private string[] FBarcode;
        private ActionType FActionType;
        private ItemText[] FItemText;
        private ItemPriceFull[] FItemPrice;
        private Multipack[] FMultipack;
        private SoftlinkContainer[] FSoftlinks;
        /// <summary>
        /// Starts true, so a new item writes scanallowedflag "T" until this is cleared.
        /// </summary>
        private bool FScanAllowedFlag = true;
        private Attribute[] FAttribute;
        private bool FPosGiftFlag;
        private bool FPriceEntry;
        private int FDiscountAllowedFlag;
        private int FAgeLimitationCode;
        private int FRecyclingAmount;
        private int FPoints;
        private string FDepositItem;
        private int FDepositAmount;
        private string FDepartment;
        private bool FIsMultiplyProhibited;
        private int[] FMessageType;
        private DateTime FFromDate;


        /// <summary>
        /// Written as a barcodes element with one barcode child per entry. Browsable(false) hides
        /// the property from property grids.
        /// </summary>
        [XmlArray("barcodes")]
        [XmlArrayItem("barcode")]
        [Browsable(false)]
        public string[] Barcode
        {
            get { return this.FBarcode; }
            set { this.FBarcode = value; }
        }

        [XmlArray("attributes")]
        [XmlArrayItem("attribute")]
        public Attribute[] Attribute
        {
            get { return this.FAttribute; }
            set { this.FAttribute = value; }
        }


        /// <summary>
        /// XmlIgnore keeps FromDate out of the XML, so it is lost on a serialize/deserialize round
        /// trip.
        /// </summary>
        [XmlIgnore]
        public DateTime FromDate
        {
            get { return this.FFromDate; }
            set { this.FFromDate = value; }
        }

        [XmlIgnore]
        public int InternalId
        {
            get { return this.FInternalId; }
            set { this.FInternalId = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public MessageType ItemType
        {
            get { return this.FItemType; }
            set { this.FItemType = value; }
        }

        [XmlArray("multipacks")]
        [XmlArrayItem("multipack")]
        [Browsable(false)]
        public Multipack[] Multipack
        {
            get { return this.FMultipack; }
            set { this.FMultipack = value; }
        }

        [XmlArray("softlinks")]
        [XmlArrayItem("softlink")]
        [Browsable(false)]
        public SoftlinkContainer[] SoftlinkContainer
        {
            get { return this.FSoftlinks; }
            set { this.FSoftlinks = value; }
        }

        /// <summary>
        /// The getter writes "T" or "F". When reading, only exactly "T" gives true; "t", "F", empty
        /// or null all give false.
        /// </summary>
        [XmlElement("multiplyprohibited")]
        public string XmlIsMultiplyProhibited
        {
            get
            {
                return (!this.FIsMultiplyProhibited ? "F" : "T");
            }
            set
            {
                if (value == "T")
                {
                    this.FIsMultiplyProhibited = true;
                }
                else
                {
                    this.FIsMultiplyProhibited = false;
                }
            }
        }

        /// <summary>
        /// Shares FIsMultiplyProhibited with XmlIsMultiplyProhibited, so setting either one changes
        /// what the other returns.
        /// </summary>
        [XmlIgnore]
        public bool IsMultiplyProhibited
        {
            get { return this.FIsMultiplyProhibited; }
            set { this.FIsMultiplyProhibited = value; }
        }

        [XmlElement("depositamount")]
        public int DepositAmount
        {
            get { return this.FDepositAmount; }
            set { this.FDepositAmount = value; }
        }

        /// <summary>
        /// Delete is written as "D", and every other ActionType value is written as "U".
        /// </summary>
        [XmlElement("action")]
        public string XmlAction
        {
            get
            {
                if (this.FActionType == ActionType.Delete)
                    return "D";
                else
                {
                    return "U";
                }

            }
            set
            {
                if (value == "U")
                {
                    this.FActionType = ActionType.Update;
                    
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public ActionType ActionType
        {
            get { return this.FActionType; }
            set { this.FActionType = value; }
        }

        /// <summary>
        /// Has no Xml attribute, so XmlSerializer writes it under the default element name
        /// MessageType with one child per int. This int[] is separate from the MessageType-typed
        /// ItemType.
        /// </summary>
        [Browsable(false)]
        public int[] MessageType
        {
            get { return this.FMessageType; }
            set { this.FMessageType = value; }
        }

        [XmlArray("texts")]
        [XmlArrayItem("text")]
        [Browsable(false)]
        public ItemText[] ItemText
        {
            get { return this.FItemText; }
            set { this.FItemText = value; }
        }

        /// <summary>
        /// Written as a prices element with one price child per ItemPriceFull.
        /// </summary>
        [Browsable(false)]
        [XmlArray("prices")]
        [XmlArrayItem("price")]
        public ItemPriceFull[] ItemPrice
        {
            get { return this.FItemPrice; }
            set { this.FItemPrice = value; }
        }

        /// <summary>
        /// XmlIgnore, and it has no string companion, so this flag is not written to XML at all.
        /// </summary>
        [XmlIgnore]
        public bool PosGiftFlag
        {
            get { return this.FPosGiftFlag; }
            set { this.FPosGiftFlag = value; }
        }

        /// <summary>
        /// Writes PriceEntry as "T" or "F".
        /// </summary>
        [XmlElement("priceentry")]
        public string XmlPriceEntry
        {
            get
            {
                return (!this.FPriceEntry ? "F" : "T");
            }
            set
            {
            }
        
        }

        [XmlIgnore]
        public bool PriceEntry
        {
            get { return this.FPriceEntry; }
            set { this.FPriceEntry = value; }
        }

        [XmlElement("discountallowedflag")]
        public int DiscountAllowedFlag
        {
            get { return this.FDiscountAllowedFlag; }
            set { this.FDiscountAllowedFlag = value; }
        }

        [XmlElement("agelimitationcode")]
        public int AgeLimitationCode
        {
            get { return this.FAgeLimitationCode; }
            set { this.FAgeLimitationCode = value; }
        }


        /// <summary>
        /// Writes ScanAllowedFlag as "T" or "F". Because the field defaults to true, a fresh item
        /// writes "T".
        /// </summary>
        [XmlElement("scanallowedflag")]
        public string XmlScanAllowedFlag
        {
            get
            {
                return (!this.FScanAllowedFlag ? "F" : "T");
            }
            set
            {
            }

        }

        [XmlIgnore]
        public bool ScanAllowedFlag
        {
            get { return this.FScanAllowedFlag; }
            set { this.FScanAllowedFlag = value; }
        }


        [XmlElement("recyclingamount")]
        public int RecyclingAmount
        {
            get { return this.FRecyclingAmount; }
            set { this.FRecyclingAmount = value; }
        }

        [XmlElement("points")]
        public int Points
        {
            get { return this.FPoints; }
            set { this.FPoints = value; }
        }

        /// <summary>
        /// XmlIgnore: the deposit item number stays in memory only. DepositAmount, by contrast, is
        /// written.
        /// </summary>
        [XmlIgnore]
        public string DepositItem
        {
            get { return this.FDepositItem; }
            set { this.FDepositItem = value; }
        }

        /// <summary>
        /// Written as departmentnr. This uses its own field.
        /// </summary>
        [XmlElement("departmentnr")]
        public string Department
        {
            get { return this.FDepartment; }
            set { this.FDepartment = value; }
        }
        /// <summary>
        /// Example: ArticleNumber "100", a first text "Milk" and seven barcodes give "100 Milk
        /// Barcode(s): b1,b2,b3,b4,b5 etc.".
        /// </summary>
        public override string ToString()
        {
            // ArticleNumber may be null. Concatenation treats null as empty, but when there are no
            // texts and no barcodes the method returns null itself.
            string ret = this.ArticleNumber;

            // Only the first text's description is used; later texts are ignored.
            if (this.FItemText != null && this.FItemText.Length > 0)
            {
                ret += " " + this.FItemText[0].Description;
            }
            if (this.Barcode != null && this.Barcode.Length > 0)
            {
                ret += " Barcode(s): ";
                int i = 0;
                // Shows at most five barcodes. After the loop, i equals the number shown, so i
                // below the length means some were left out and " etc." is added.
                for (; i < this.Barcode.Length && i < 5; i++)
                {
                    if (i > 0)
                    {
                        ret += ",";
                    }
                    ret += this.Barcode[i];
                }
                if (i < this.Barcode.Length)
                {
                    ret += " etc.";
                }
            }
            return ret;
        }
    }

    #region ItemFullSubClasses

    /// <summary>
    /// Base of ItemFull in this namespace. It carries the article number, written as itemnr.
    /// </summary>
    public class Item
    {
        private string FArticleNumber;
        [XmlElement("itemnr")]
        public string ArticleNumber
        {
            get { return this.FArticleNumber; }
            set { this.FArticleNumber = value; }
        }
    }

    /// <summary>
    /// Type/value pair written as type and value elements. Inside this namespace it hides
    /// System.Attribute, so ItemFull's Attribute members use this class.
    /// </summary>
    public class Attribute
    {
        [XmlElement("type")]
        public string Type { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }
    }


    /// <summary>
    /// Only type, description and languagecode are written. The ids and record status are XmlIgnore
    /// and exist for in-memory use.
    /// </summary>
    public class ItemText
    {
        private int FInternalId;
        private int FItemInternalId;
        /// <summary>
        /// Defaults to 1, so a text whose type is never set is written with type 1.
        /// </summary>
        private int FTextType = 1;
        private string FLanguageCode;
        private string FDescription;
        private string FRecordStatus;

        [XmlIgnore]
        public int InternalID
        {
            get { return this.FInternalId; }
            set { this.FInternalId = value; }
        }

        [XmlIgnore]
        public int ItemInternalID
        {
            get { return this.FItemInternalId; }
            set { this.FItemInternalId = value; }
        }

        [XmlIgnore]
        public string Recordstatus
        {
            get { return this.FRecordStatus; }
            set { this.FRecordStatus = value; }
        }

        [XmlElement("type")]
        public int TextType
        {
            get { return this.FTextType; }
            set { this.FTextType = value; }
        }



        [XmlElement("description")]
        public string Description
        {
            get { return this.FDescription; }
            set { this.FDescription = value; }
        }

        [XmlElement("languagecode")]
        public string LanguageCode
        {
            get { return this.FLanguageCode; }
            set { this.FLanguageCode = value; }
        }

    }

    /// <summary>
    /// One multipack entry: a count and three item-number links, each written as its own element.
    /// InternalId is not written.
    /// </summary>
    public class Multipack
    {
        private int FInternalId;
        private int FCount;
        private string FLinkedItemNr;
        private string FReplacingItemNr;
        private string FSellAdditionalItemnr;

        [XmlIgnore]
        public int InternalId
        {
            get { return this.FInternalId; }
            set { this.FInternalId = value; }
        }

        [XmlElement("selladditionalitemnr")]
        public string SellAdditionalItemnr
        {
            get { return this.FSellAdditionalItemnr; }
            set { this.FSellAdditionalItemnr = value; }
        }

        [XmlElement("replacingitemnr")]
        public string ReplacingItemNr
        {
            get { return this.FReplacingItemNr; }
            set { this.FReplacingItemNr = value; }
        }

        [XmlElement("count")]
        public int Count
        {
            get { return this.FCount; }
            set { this.FCount = value; }
        }

        [XmlElement("linkeditemnr")]
        public string LinkedItemNr
        {
            get { return this.FLinkedItemNr; }
            set { this.FLinkedItemNr = value; }
        }
    }

    /// <summary>
    /// Groups softlinks under one Type. Type has no Xml attribute, so it is written as a Type
    /// element holding the enum name.
    /// </summary>
    public class SoftlinkContainer
    {
        private Softlink.Type FType;
        private Softlink[] FSoftlinks;

        /// <summary>
        /// determines whether the softlinks should be handled as a choice between several
        /// articles or whether all articles of a softlink must be sold
        /// </summary>
        public Softlink.Type Type
        {
            get { return this.FType; }
            set { this.FType = value; }
        }

        [XmlArray("softlinks")]
        [XmlArrayItem("softlink")]
        [Browsable(false)]
        public Softlink[] Softlinks
        {
            get { return this.FSoftlinks; }
            set { this.FSoftlinks = value; }
        }
    }

    /// <summary>
    /// ItemNr has no Xml attribute, so it is written as an ItemNr element.
    /// </summary>
    public class Softlink
    {
        private string FItemNr;
        public string ItemNr
        {
            get { return this.FItemNr; }
            set { this.FItemNr = value; }
        }

        /// <summary>
        /// All is the first member and the enum default, so a new SoftlinkContainer has Type All
        /// until set.
        /// </summary>
        public enum Type
        {
            All,
            Choice
        };
    }

    #endregion
}
