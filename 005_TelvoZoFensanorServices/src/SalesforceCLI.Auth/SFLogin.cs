/*
 * Creates Fensanor__c records in a Salesforce org through its REST API, signing in with the OAuth
 * password grant. The bearer token is cached in the instance and reused across calls.
 * CreateFensanor calls Login first, and Login fetches a token only when none is cached or a
 * relogin is forced. A 401 reply clears the cached token so that the next call fetches a fresh
 * one.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace SalesforceCLI.Auth
{
    class SFLogin
    {
        /// <summary>
        /// Null until a token request succeeds, and set back to null after an unauthorized reply;
        /// Login treats null as signed out.
        /// </summary>
        private string bearerToken;
        
        public async Task<bool> Login(bool forceRelogin = false)
        {
            // A failed token request leaves this null, so the next Login call tries again.
            if (bearerToken == null || forceRelogin)
            {
                bearerToken = await GetAccessToken();
            }
            return bearerToken != null;
        }
        
        /// <summary>
        /// Creates an Fensanor__c record in the specified Salesforce org given the JSON representation
        /// of the record
        /// </summary>
        /// <returns>True if ok, false if the Fensanor_c could not be created</returns>
        public async Task<bool> CreateFensanor(string jsonDocument)
        {
            // A failed sign-in is reported as false before any record request is sent.
            if (await Login() == false)
            {
                return false;
            }

            StringContent stringContent = new StringContent(jsonDocument, Encoding.UTF8, "application/json");
            using (var httpClient = new HttpClient())
            {
                var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, "https://tenant.example/services/data/v49.0/sobjects/Fensanor__c")
                {
                    Headers =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", bearerToken),
                        Accept = { new MediaTypeWithQualityHeaderValue("application/json") }
                    },
                    
                    Content = stringContent
                };
                
                var response = await httpClient.SendAsync(httpRequestMessage);
                if (response.IsSuccessStatusCode)
                {
                    string apiResponse = await response.Content.ReadAsStringAsync();
                    // The reply's success field decides the result even when the status code is a
                    // success.
                    JObject joResponse = JObject.Parse(apiResponse);
                    return ((bool)joResponse["success"]);
                }
                else
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        // Only a 401 clears the token; any other error status leaves it cached for
                        // the next call.
                        bearerToken = null;
                    }
                    return false;
                }
            }
        }

        private async Task<string> GetAccessToken()
        {
            using (var httpClient = new HttpClient())
            {
                // The credentials are read from four environment variables each time a token is
                // requested.
                FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", "password" },
                    { "client_id", Environment.GetEnvironmentVariable("FENSANOR_SF_CLIENT_ID") },
                    { "client_secret", Environment.GetEnvironmentVariable("FENSANOR_SF_CLIENT_SECRET") },
                    { "username", Environment.GetEnvironmentVariable("FENSANOR_SF_USERNAME") },
                    { "password", Environment.GetEnvironmentVariable("FENSANOR_SF_PASSWORD") }
                });

                var response = await httpClient.PostAsync("https://login.salesforce.com/services/oauth2/token", content);
                if (response.IsSuccessStatusCode)
                {
                    string apiResponse = await response.Content.ReadAsStringAsync();
                    JObject joResponse = JObject.Parse(apiResponse);
                    // If the access_token field is missing, this yields null, which Login reports
                    // as a failed sign-in.
                    string accessToken = (string)joResponse["access_token"];

                    return accessToken;
                }
                else
                {
                    // Null tells Login that sign-in failed, so Login returns false.
                    return null;
                }
            }
        }
    }
}
