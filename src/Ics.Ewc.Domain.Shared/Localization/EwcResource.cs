/*
 * An empty class with no members.
 */
namespace Zalvotia.Ics.Ewc.Localization
{
    public class EwcResource
    {
    }
}
