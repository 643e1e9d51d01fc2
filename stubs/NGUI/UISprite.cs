// Replacement of NGUI's UISprite: a widget showing the atlas sprite it names.
public class UISprite : UIWidget
{
	public string spriteName = "";
}
