namespace ServiceTool.Data.ProductImage.Example
{
	/// <summary>
	/// Fills an ImageList with the product pictures, then reads one picture per argument: a
	/// whole number by its index, anything else by its file name.
	/// </summary>
	internal static class Program
	{
		private static void Main( string[] args )
		{
			System.Windows.Forms.ImageList productImageList = new System.Windows.Forms.ImageList();
			ProductImageManager productImageManager = new ProductImageManager( productImageList );

			System.Console.WriteLine( "Pictures in the list: " + productImageManager.LoadProductImage().Images.Count );

			foreach( string arg in args )
			{
				try
				{
					System.Drawing.Image productImage;
					int productImageIndex;

					if( int.TryParse( arg, out productImageIndex ) )
						productImage = productImageManager.GetProductImage( productImageIndex );
					else
					{
						productImageList.Images.Add( arg, productImageManager.LoadProductImage( arg ) );
						productImage = productImageManager.GetProductImage( arg );
					}

					System.Console.WriteLine( "'" + arg + "': " + productImage.Size );
				}
				catch( System.Exception exception ) when( exception is ProductImageManagerException ||
				                                          exception is System.IO.DirectoryNotFoundException )
				{
					System.Console.WriteLine( "'" + arg + "': " + exception.Message );
				}
			}
		}
	}
}
