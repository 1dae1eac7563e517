/*
 * Text window name plate option that adds no members to UITextWindowOption.
 */
using UI.TextWindowExtention.Option;

namespace UI
{
    public class UITextWindowNamePlate : UITextWindowOption
    {
    }
}
