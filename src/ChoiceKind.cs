/*
 * Defines two named choices, stored as the int values one and two.
 */
namespace ApiClient
{
    public enum ChoiceKind : int
    {
        OptionOne = 1,
        OptionTwo = 2,
    }
}
