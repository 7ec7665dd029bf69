/*
 * Asks the license API about VariableClass.Version and returns true only when the server answers
 * with a success status and a body other than "true"; any other status or exception gives false.
 */
using TordeTec.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Windows.Forms;

namespace TordeTec.Libraries
{
    public static class VersionUpdate
    {
        private static HttpClient client = new HttpClient();
        private static string ApiCheckVersionUrl = VariableClass.ApiDomain + "api/version/check";
        public static Boolean CheckVersionIsUpdated()
        {
            try
            {
                // The null entry joins as an empty string, so the query becomes version=1.3& with
                // a trailing separator.
                string[] queryStrings = {
                "version=" + VariableClass.Version,
                null
                };
                string queryString = String.Join("&", queryStrings);

                // Check Version
                var response = client.GetAsync(ApiCheckVersionUrl + "?" + queryString).Result;
                if (response.IsSuccessStatusCode)
                {
                    string jsonApiResult = response.Content.ReadAsStringAsync().Result;
                    // The body must equal "true" exactly; surrounding quotes or whitespace make it
                    // count as any other body and return true.
                    if (jsonApiResult == "true") {
                        return false;
                    }
                    return true;
                }
                return false;
            } catch (Exception ex)
            {

            }
            return false;
        }
    }
}
