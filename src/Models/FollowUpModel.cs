using TordeTec;
using System;

// FollowUpModel use for follow_ups table
namespace TordeTec.Models
{
    /// <summary>
    /// Holds one row of the follow_ups table, keyed by id with a phone per row.
    /// </summary>
    public class FollowUpModel
    {
        // Id for follow up item, it like a primary key.
        public long id;
        //Created date will save when follow up item create
        public DateTime created_at;
        // Updated date will save when follow up item update
        public DateTime updated_at;
        // A phone of follow up
        public string phone;
    }
}
