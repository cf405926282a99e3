/*
 * Declares two empty classes with no members, state or behavior.
 */
namespace MyCollection
{
	public class OL_MainForm
	{

	}
	public class ObjectLabeling
    {

    }
}
