using TordeTec;

// ApiModel use for api result or error
namespace TordeTec.Models
{
    public class ApiModel
    {
        /// <summary>
        /// These fields are filled by JSON name; result holds the text "true" on success.
        /// </summary>
        public string result;
        public string error;
        public string expired_at;
    }
}
