/*
 * Exception the product image manager raises when a picture file name is null or empty or the file
 * cannot be found. It has the usual message and inner-exception constructors, plus the
 * serialization constructor that goes with the Serializable attribute.
 */
namespace ServiceTool.Data.ProductImage
{
    [System.Serializable]
    public class ProductImageManagerException
        :
        System.Exception
    {
        public ProductImageManagerException()
        { }

        public ProductImageManagerException( string message )
            : base( message )
        { }

        public ProductImageManagerException( string message, System.Exception inner )
            : base( message, inner )
        { }

        /// <summary>
        /// Serialization constructor; it passes info and context to the base constructor.
        /// </summary>
        protected ProductImageManagerException( System.Runtime.Serialization.SerializationInfo info,
                                                System.Runtime.Serialization.StreamingContext context )
            : base( info, context )
        { }
    }
}
