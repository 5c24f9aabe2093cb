/*
 * Base for server-side call-flow logic, such as AccountBalance, run through ExecuteBusinessLogic.
 */
namespace VXMLCoreLibrary.Compoments
{
    public abstract class BusinessComponent
    {
        public abstract void ExecuteBusinessLogic();
    }
}
