using TordeTec;
using System;

// KeywordModel use for keywords table
namespace TordeTec.Models
{
    // KeywordModel is instance of keywords table in database.
    public class KeywordModel
    {
        // Id for keyword item, it like a primary key.
        public long id;
        //Created date will save when keyword item create
        public DateTime created_at;
        // Updated date will save when keyword item update
        public DateTime updated_at;
        // Keyword is main data the keyword item
        // Remote auto reply app will match keyword with received content to send message
        public string keyword;
        // first_keyword is important data for keyword item
        // If true then is the first keyword auto reply for newer.
        public bool first_keyword;
        // unknown_keyword is important data for keyword item
        // If true then auto reply app will send this message for unknown people with not first_keyword save.
        public bool unknown_keyword;
        // is_followup is important data for is create a new auto follow up.
        public bool is_followup;
        public string type;
    }
}
