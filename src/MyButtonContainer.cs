/// <summary>
/// A button made of parts, its background with the texts and icons under it; it clicks like
/// MyButton over its own GUITexture.
/// </summary>
public class MyButtonContainer : MyButton
{
}
