using TordeTec;

// UnknownSentModel use for unknown_sent table
// - To store information about when using double or total for received messages from unknown people
namespace TordeTec.Models
{
    // UnknownSentModel is instance of unknown_sent table in database.
    public class UnknownSentModel
    {
        // Id for unknown_sent item, it like a primary key.
        public long id;
        // Date use for save data for Day
        public string date;
        // A phone number for unknown people when use is_followup
        public string phone;
        // Count is total difference keyword was responded 
        public int count;
    }
}
