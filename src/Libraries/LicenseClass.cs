/*
 * Checks and activates the program's license against the license API and ties it to this machine.
 * GetDeviceId builds an identifier from the machine name, processor id and motherboard serial.
 * CheckIsLicensed checks the local license file against that identifier and against a value from
 * SubstringLicenseResult before asking the server. ActivateLicenseKey posts the key and, on
 * success, writes that file and the expiry file. Local and remote failures come back as an empty
 * ApiModel whose result is null, which AutoReplyTask treats as unlicensed; HTTP calls block on
 * their tasks and share one static HttpClient.
 */
using DeviceId;
using TordeTec.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace TordeTec.Libraries
{
    public static class LicenseClass
    {
        private static HttpClient client = new HttpClient();
        // To get the serial number of the motherboard and give it to the user
        public static string GetDeviceId()
        {
            // You can use any or all of the following device components.
            // Choose the combination that may work in your environment.
            var deviceId = new DeviceIdBuilder()
                .AddMachineName()
                .AddProcessorId()
                .AddMotherboardSerialNumber();
            // CheckIsLicensed compares this string with the first line of the license file, so a
            // change in any of the three components makes that file fail.
            return deviceId.ToString();
        }
        /// <summary>
        /// Returns the first line of the time license file, where ActivateLicenseKey writes the
        /// expiry date; null when the file is missing or empty.
        /// </summary>
        public static string GetExpiredDate()
        {
            // if the file does not exist
            if (!File.Exists(VariableClass.TimeLicenseFileName))
            {
                return null;
            }
            // Check if the license exists
            string[] licenseInformation = File.ReadAllLines(VariableClass.TimeLicenseFileName);
            if (licenseInformation.Length < 1)
            {
                return null;
            }
            return licenseInformation[0];
        }
        /// <summary>
        /// Both URLs are built from ApiDomain once, when the class is first used.
        /// </summary>
        private static string ApiCheckLicenseUrl = VariableClass.ApiDomain + "api/license/check";
        private static string ApiActivateLicenseKeyUrl = VariableClass.ApiDomain + "api/license/activate";
        public static ApiModel CheckIsLicensed()
        {
            // if the file does not exist
            if (!File.Exists(VariableClass.LicenseFileName))
            {
                return new ApiModel();
            }
            // Check if the license exists
            string[] licenseInformation = File.ReadAllLines(VariableClass.LicenseFileName);
            // The license file must hold three lines: device id, license key and the derived check
            // value.
            if (licenseInformation.Length < 3)
            {
                return new ApiModel();
            }
            // check device
            string machineDeviceId = GetDeviceId();
            if (machineDeviceId != licenseInformation[0])
            {
                return new ApiModel();
            }
            string licenseKey = licenseInformation[1];
            // Recomputing the derived value rejects a file whose key or device id was edited
            // without a matching third line.
            string resultKey = SubstringLicenseResult(machineDeviceId, licenseKey);
            if (resultKey != licenseInformation[2])
            {
                return new ApiModel();
            }
            string[] queryStrings = {
                "device_id=" + GetDeviceId(),
                "license_key=" + licenseKey
            };
            string queryString = String.Join("&", queryStrings);
            ApiModel apiResult = new ApiModel();
            try {
                // Check License
                var response = client.GetAsync(ApiCheckLicenseUrl + "?" + queryString).Result;
                if (response.IsSuccessStatusCode)
                {
                    string jsonApiResult = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<ApiModel>(jsonApiResult); 
                }
            } catch (Exception ex)
            {
                apiResult.error = "Check your internet connection and restart the program.";
            }
            return new ApiModel();
        }

        /// <summary>
        /// Builds the check value from slices: the 7th character of the device id, its first six
        /// characters, a fixed text, the 5th character of the key, then its first four. Device id
        /// ABCDEFG and key 12345 give G, ABCDEF, the fixed text, 5, 1234. A device id under 7 or a
        /// key under 5 characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string SubstringLicenseResult(string deviceId, string licenseKey)
        {
            return deviceId.Substring(6, 1) + deviceId.Substring(0, 6) + "Y036" + licenseKey.Substring(4, 1) + licenseKey.Substring(0, 4);
        }

        /// <summary>
        /// Posts device_id and license_key as a form; a success status returns the server's model
        /// even when result is not "true", and files are written only when it is.
        /// </summary>
        public static ApiModel ActivateLicenseKey(string licenseKey)
        {
            // Call Api activate license
            var values = new Dictionary<string, string>
            {
                { "device_id", GetDeviceId() },
                { "license_key", licenseKey }
            };
            var content = new FormUrlEncodedContent(values);
            try {
                var response = client.PostAsync(ApiActivateLicenseKeyUrl, content).GetAwaiter().GetResult();
                if (response.IsSuccessStatusCode)
                {
                    string jsonApiResult = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    ApiModel apiResult = JsonConvert.DeserializeObject<ApiModel>(jsonApiResult);
                    if (apiResult.result == "true")
                    {
                        // if the file does not exist
                        if (!File.Exists(VariableClass.LicenseFileName))
                        {
                            File.Create(VariableClass.LicenseFileName).Close();
                        }
                        string machineDeviceId = GetDeviceId();
                        // Overwrites the license file with the three lines CheckIsLicensed
                        // expects, each followed by a newline.
                        File.WriteAllText(VariableClass.LicenseFileName, machineDeviceId + Environment.NewLine + licenseKey + Environment.NewLine + SubstringLicenseResult(machineDeviceId, licenseKey) + Environment.NewLine);

                        // if the file does not exist, save license time data to file
                        if (!File.Exists(VariableClass.TimeLicenseFileName))
                        {
                            File.Create(VariableClass.TimeLicenseFileName).Close();
                        }
                        // The time file starts with the server's expired_at, the line
                        // GetExpiredDate returns.
                        File.WriteAllText(VariableClass.TimeLicenseFileName, apiResult.expired_at + Environment.NewLine + machineDeviceId + Environment.NewLine + licenseKey + Environment.NewLine + "licensed" + Environment.NewLine);
                        
                    }
                    return apiResult;
                }
            } catch (Exception ex)
            {
                
            }
            // Reached on a non-success status or any exception, which is swallowed.
            return new ApiModel();
        }
    }
}
