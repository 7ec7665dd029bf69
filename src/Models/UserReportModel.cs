using TordeTec;
using System;

// UserReportModel use for user_reports table
namespace TordeTec.Models
{
    // UserReportModel is instance of user_reports table in database.
    public class UserReportModel
    {
        // Id for user_report item, it like a primary key.
        public long id;
        //Created date will save when user_reports item create
        public DateTime created_at;
        // Updated date will save when user_reports item update
        public DateTime updated_at;
        // Date use for report by Day
        public string date;
        // Phone is user phone number
        public string phone;
        // count is total message was received by a user
        public int count;
    }
}
