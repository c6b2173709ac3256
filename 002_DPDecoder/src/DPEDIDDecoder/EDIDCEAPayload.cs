/*
 * AddMainElement keeps one element per address. When an element with the same Addr already exists,
 * it is removed and the new one is appended at the end, so the latest element wins.
 */
namespace DPDecoder.Models
{
    public class EDIDCEAPayload
    {
        public List<EDIDCEAMainEle> MainElements { get; private set; }
        public EDIDCEAPayload()
        {
            MainElements = new List<EDIDCEAMainEle>();
        }

        public void AddMainElement(EDIDCEAMainEle field)
        {
            int Index = MainElements.FindIndex(x => x.Addr == field.Addr);
            if (Index != -1)
            {
                MainElements.RemoveAt(Index);
            }
            MainElements.Add(field);
        }

        public void RemoveALlElement()
        {
            MainElements.Clear();
        }
    }
}
