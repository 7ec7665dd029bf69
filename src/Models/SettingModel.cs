using TordeTec;
using System;

// SettingModel use for settings table
namespace TordeTec.Models
{
    // SettingModel is instance of settings table in database.
    public class SettingModel
    {
        // Id for setting item, it like a primary key.
        public long id;
        //Created date will save when create new setting
        public DateTime created_at;
        // Updated date will save when update setting value
        public DateTime updated_at;
        // name is unique name for each setting
        public string name;
        // value is data for setting, value could be a string, int or bool.
        public string value;
    }
}
