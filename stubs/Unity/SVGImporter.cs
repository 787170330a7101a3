// Stand-in for the SVGImporter plug-in: vector images. An SVGAsset is a blank placeholder with a name.
namespace SVGImporter
{
	public class SVGAsset : UnityEngine.Object
	{
	}

	public class SVGImage : UnityEngine.UI.Graphic
	{
		public SVGAsset vectorGraphics;
	}
}
