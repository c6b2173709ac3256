/*
 * Declares the public HDMIExerciser class, which has no members.
 */
using Brivatra.Core.ConnectionManager;
using Newtonsoft.Json;
namespace HDMIExerciser
{
    public class HDMIExerciser
    {
      
    }
}
