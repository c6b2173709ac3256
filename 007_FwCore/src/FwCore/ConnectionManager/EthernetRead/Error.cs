using System.Collections.Generic;
using Brivatra.Core.APIController;

namespace EthernetRead
{
    /// <summary>
    /// Error found while reading or validating raw data, with its descriptions.
    /// </summary>
    public class Error
    {
        public ErrorType Type { get; private set; }

        public List<string> Descriptions { get; } = new List<string>();

        public Error(ErrorType errorType)
        {
            Type = errorType;
        }

        public void AddDescription(string description)
        {
            Descriptions.Add(description);
        }

        public override string ToString()
        {
            return $"Error: {Type} {string.Join("; ", Descriptions)}";
        }
    }
}
