// Stand-in for the TextMeshPro plug-in (TMPro): a text element. Here it shares the UI text's stand-in,
// so setting its text prints it as the screen would show it.
namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.UI.Text
	{
	}
}
