/*
 * Declares a class with no members besides an empty constructor.
 */
namespace NorveVo.AMS_validation
{
    class AMSValidationModel
    {
        public AMSValidationModel() { }
    }

}
