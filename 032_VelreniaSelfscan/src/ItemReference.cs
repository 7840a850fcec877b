/*
 * Pairs a reference kind with text; the constructor clears the text for the None kind, and
 * equality compares both fields.
 */
namespace Velrenia.Selfscan
{
    
    public struct ItemReference
    {
        ItemReferenceType type;
        string value;

        public ItemReference( ItemReferenceType type, string value )
        {
            // Struct fields must all be assigned before the setters can be called on this.
            this = default;

            SetType( type );
            SetValue( type is ItemReferenceType.None ? null : value );
        }

        static readonly ItemReference
        none = new ItemReference( ItemReferenceType.None, default );
        public static ItemReference None => none;
    
        public ItemReferenceType Type => type;
        void SetType( ItemReferenceType x ) => type = x;

        public string Value => value;
        void SetValue( string x ) => this.value = x;
    
        public static bool operator == ( ItemReference x, ItemReference y ) =>
            x.Equals( y );
        public static bool operator != ( ItemReference x, ItemReference y ) =>
            !x.Equals( y );
    
        /// <summary>
        /// ValueType equality compares kind and text field by field.
        /// </summary>
        public override bool Equals( object obj ) => base.Equals( obj );
        /// <summary>
        /// Hashes only the text, with null giving 0; this stays consistent because equal references
        /// always share their text.
        /// </summary>
        public override int GetHashCode( ) => Value?.GetHashCode( ) ?? 0;
    }
}
