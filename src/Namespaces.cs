// Namespaces that files import but take no type from (GameStage14/15/17: GameUtil,
// BaseGameManager: TranslateAppUtility, GameStage20/21: EscapeSystem.UI). Declaring them is
// enough for the using directives to bind.
// Nothing may be declared in EscapeSystem.UI: inside namespace EscapeSystem a qualified UI.X would
// then bind to it instead of the global UI namespace.

namespace GameUtil
{
}

namespace TranslateAppUtility
{
}

namespace EscapeSystem.UI
{
}
