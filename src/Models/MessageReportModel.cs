using TordeTec;
using System;

// MessageReportModel use for message_reports table
namespace TordeTec.Models
{
    // MessageReportModel is instance of message_reports table in database.
    public class MessageReportModel
    {
        // Id for message_report item, it like a primary key.
        public long id;
        //Created date will save when message_reports item create
        public DateTime created_at;
        // Updated date will save when message_reports item update
        public DateTime updated_at;
        // Date use for report by Day
        public string date;
        // keyword is keyword string from keywords table.
        public string keyword;
        // count is total message was sent for a keyword in this day
        public int count;
    }
}
