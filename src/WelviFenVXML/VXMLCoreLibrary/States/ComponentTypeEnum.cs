/*
 * Component kinds named by Type attributes; only Tree renders a question field.
 */
namespace VXMLCoreLibrary.States
{
    public enum ComponentTypeEnum
    {
        Tree,
        Transition,
        BusiDialog,
        BusiLogic,
        LoopStart,
        LoopEnd
    }
}
