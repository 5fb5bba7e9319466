namespace EasyEditor
{
public enum ImageAlignement

{

Left = 0,

Center = 1, 

Right = 2

}

public enum MessageType

{

    Info,

    Warning,

    Error 

}

    /// <summary>
    /// Each member is one bit, so platforms combine with OR: iOS | Android is 3, and all nine
    /// together are 511.
    /// </summary>
    public enum Compatibility

    {

        iOS = 1 << 0,

        Android = 1 << 1,

        WindowsPhone = 1 << 2, 

        PS4 = 1 << 3,

        Wii = 1 << 4,

        XBoxOne = 1 << 5,

        WindowsDesktop = 1 << 6,

        Linux = 1 << 7,

        MacOS = 1 << 8

    }


    /// <summary>
    /// Same bit values as Compatibility but a separate type; converting between them needs an
    /// explicit cast.
    /// </summary>
    public enum PlatformCompatibility

    {

        iOS = 1 << 0,

        Android = 1 << 1,

        WindowsPhone = 1 << 2, 

        PS4 = 1 << 3,

        Wii = 1 << 4,

        XBoxOne = 1 << 5,

        WindowsDesktop = 1 << 6,

        Linux = 1 << 7,

        MacOS = 1 << 8

    }

    /// <summary>
    /// These are const, so their values are compiled into each use; change them here and rebuild
    /// every assembly that reads them.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// All the render position the position can be rendered above or below
        /// </summary>
        public enum RenderPosition

        {

            Above, Below

        }
        /// <summary>
        /// The size (in number of fields), that will be added when using headers between two variables
        /// </summary>
        public const int indentation = 1;

        /// <summary>
        /// The enable state of the layout group feature
        /// </summary>
        public const bool foldable = false;

        /// <summary>
        /// The Comment render position
        /// </summary>
        public const RenderPosition commentRenderPosition = RenderPosition.Below;

        /// <summary>
        /// The Message render position
        /// </summary>
        public const RenderPosition messageRenderPosition = RenderPosition.Below;

        /// <summary>
        /// Layouts are folded by default
        /// </summary>
        public const bool inlineUnfolded = false;
    }

    /// <summary>
    /// IngredientUnit (Spoon/Cup/Bowl/Piece)
    /// </summary>
    public enum IngredientUnit
    {
        Spoon=0,
        Cup=1,
        Bowl=2,
        Piece = 3
    }
}
