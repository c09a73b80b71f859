/*
 * Keeps one persistent component that exchanges the user profile with a server over HTTP.
 * GetUserFromServer starts a GET coroutine whose JSON reply is read into User and, when it holds
 * dataResponseUser, copied field by field into DataController's globalData. CreateDataUserToServer
 * serializes that same globalData and POSTs it back to the same address. Both coroutines invoke
 * DataParam.disableWaitPanel once the response arrives, whether the request failed or not. The
 * address is built in Awake and _dataController is read in Start, so requests should only be
 * started after both have run.
 */
using UnityEngine;
using Json;
using System;
using System.Collections;
using UnityEngine.Networking;
using System.Text;
using UnityEngine.UI;
using Newtonsoft.Json;


namespace ConvertJson {
    public partial class ClientServerData : MonoBehaviour
    {
        public bool testServer;
        /// <summary>
        /// Holds the last response body; the GET path resets it after copying, the POST path leaves
        /// it set.
        /// </summary>
        private string jsonDataGet;
        public User user;
        public static ClientServerData instance;
        /// <summary>
        /// Stays null until Start runs; both request paths dereference it.
        /// </summary>
        DataController _dataController;

        private string urlLink; 
        private string urlTest;
        
        void Awake(){

            // The first instance wins and survives scene loads; a later one (its scene loaded
            // again) is destroyed with its object.
            if(instance==null){
                instance=this;
            }
            else{
                Destroy(this.gameObject);
                return;
            }
            
            DontDestroyOnLoad(this.gameObject);
            // Only urlLink is used for uploads; urlTest and testServer are not read by the code in
            // this class.
            // urlLink is the user address of the profile server named by the setting PROFILE_SERVER_URL.
            urlLink=(Environment.GetEnvironmentVariable("PROFILE_SERVER_URL") ?? "http://localhost:8080")+"/user";
            urlTest="URL TEST";
            
            
        }

        


        private void Start(){

            // Read once, so a DataController instance replaced later is not seen here.
            _dataController=DataController.instance;

        }

        /// <summary>
        /// Example: Id 5 with "fb", "" and "ap" requests urlLink + "/5/fb//ap", so an empty id
        /// still leaves its slash in the path.
        /// </summary>
        public void GetUserFromServer(int Id, string facebookId, string googleId, string appstoreId){
            StartCoroutine(GetUser(Id,facebookId,googleId,appstoreId));
        }
        
        /// <summary>
        /// Sends json as a raw UTF-8 body and keeps the reply text; showNotice only decides whether
        /// a failure opens the menu's warning popup.
        /// </summary>
        IEnumerator PostRequest(string url,string json,bool showNotice)
        {
            // The request is disposed when the iterator ends, on both the error and success
            // branches.
            using var uwr = new UnityWebRequest(url, "POST");
            byte[] jsonToSend = new System.Text.UTF8Encoding().GetBytes(json);
            uwr.uploadHandler = new UploadHandlerRaw(jsonToSend);
            uwr.downloadHandler = new DownloadHandlerBuffer();
            uwr.SetRequestHeader("Content-Type", "application/json");

            // The coroutine pauses here until the server answers or the request fails.
            yield return uwr.SendWebRequest();
            // Runs before the outcome is checked, so the wait panel is handled the same way on
            // success and on failure.
            DataParam.disableWaitPanel?.Invoke(true);

            // isHttpError covers replies with status 400 or above; isNetworkError covers requests
            // that got no reply.
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                if(showNotice){
                    // The menu's notice shows it, so an upload that fails outside the menu cannot show
                    // the popup.
                    var popup=MenuController.instance.warningPanel;
                    
                    
                    popup.OpenMe("Lỗi xảy ra, vui lòng thử lại sau");
                    
                }
                
                    // Waits one frame before the coroutine ends.
                    yield return null;
            
            }
            else
            {
                yield return null;
                // The reply is stored and logged but not parsed on this path.
                jsonDataGet = uwr.downloadHandler.text;

                /*debug log*/
                Debug.Log("Post data completed!");
                Debug.Log(jsonDataGet);
            }


        }


        /// <summary>
        /// Fetches one user by the four ids in the path and, if the reply carries a profile, loads
        /// it into globalData.
        /// </summary>
        IEnumerator GetUser(int Id, string facebookId, string googleId, string appstoreId)
        {
            string url=urlLink+"/"+Id+"/"+facebookId+"/"+googleId+"/"+appstoreId;
            using var uwr = new UnityWebRequest(url, "GET");

            uwr.downloadHandler = new DownloadHandlerBuffer();
             // Sets a JSON content type even though a GET sends no body.
             uwr.SetRequestHeader("Content-Type", "application/json");

            yield return uwr.SendWebRequest();
            DataParam.disableWaitPanel?.Invoke(true);
            
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                    yield return null;
                    Debug.Log("Get user error");
            }
            else
            {
                yield return null;
                jsonDataGet = uwr.downloadHandler.text;
                // A reply without a dataResponseUser property leaves it null, and the copy below
                // is skipped.
                user = ClientServerData.User.FromJson(jsonDataGet);

                
                if(user.dataResponseUser!=null){
                    // Id is already an int in the reply; the ids and text fields below are copied
                    // as strings.
                    _dataController.globalData.id=this.user.dataResponseUser.Id;
                    _dataController.globalData.deviceid=this.user.dataResponseUser.deviceid;    
                    _dataController.globalData.adsid=this.user.dataResponseUser.adsid;  
                    
                    _dataController.globalData.facebookId=this.user.dataResponseUser.facebookId;  
                    _dataController.globalData.googleId=this.user.dataResponseUser.googleId;  
                    _dataController.globalData.appstoreId=this.user.dataResponseUser.appstoreId;  

                    _dataController.globalData.NameuserClient=this.user.dataResponseUser.NameuserClient;  
                    // double.Parse uses the current culture. Example: "1500" gives 1500.0. A null
                    // or non-numeric string throws, which ends the coroutine with only the earlier
                    // fields copied and no completion log.
                    _dataController.globalData.coinClient=double.Parse(this.user.dataResponseUser.coinClient);    
                    _dataController.globalData.diamondClient=double.Parse(this.user.dataResponseUser.diamondClient);  
                    
                    // int.Parse rejects decimals, so "3.0" throws here just as a non-numeric
                    // string would.
                    _dataController.globalData.userlevelClient=int.Parse(this.user.dataResponseUser.userlevelClient);  
                    _dataController.globalData.levelmapClient=this.user.dataResponseUser.levelmapClient;  
                    _dataController.globalData.countvideoClient=int.Parse(this.user.dataResponseUser.countvideoClient);  

                    _dataController.globalData.moneyinappClient=double.Parse(this.user.dataResponseUser.moneyinappClient);  
                    _dataController.globalData.internumberClient=int.Parse(this.user.dataResponseUser.internumberClient);

                    _dataController.globalData.typeUserClient=this.user.dataResponseUser.typeUserClient;    
                    _dataController.globalData.sessionnumberClient=int.Parse(this.user.dataResponseUser.sessionnumberClient);  

                    _dataController.globalData.first_loginClient=this.user.dataResponseUser.first_loginClient;    
                    _dataController.globalData.last_loginClient=this.user.dataResponseUser.last_loginClient;  
                    
                    _dataController.globalData.jsondataClient=this.user.dataResponseUser.jsondataClient;    
                    _dataController.globalData.saveOnlyId=this.user.dataResponseUser.saveOnlyId;  

                    // Dropping the parsed profile after the copy leaves globalData as its only
                    // holder.
                    this.user.dataResponseUser=null;
                    this.jsonDataGet=default;
                    
                    
                    // Checked against the copied first-login string, after globalData is filled.
                    bool createdBeforeToday=CheckCreateDate(_dataController.globalData.first_loginClient);

                    if(createdBeforeToday==false){
                        // Runs only when CheckCreateDate returns false for that first-login value.
                        MenuController.instance.campainPanel.HideElementLevelMapIfTimeNotInter();
                    }
                    
                    


                }
                

                /*debug log*/
                Debug.Log("Get user completed!");
                
            }
        }


        public void CreateDataUserToServer(bool showNotice){
            // The whole globalData object is sent with Newtonsoft's default settings, not
            // Converter.Settings.
            string jsonMyUser=JsonConvert.SerializeObject(_dataController.globalData);
            // Posts to urlLink itself, with no ids in the path, unlike the GET.
            StartCoroutine(PostRequest(urlLink,jsonMyUser,showNotice));
            
            
        }

        /// <summary>
        /// Every counter, currency and date arrives as a string; the counters and currencies are
        /// parsed into globalData's number fields, the rest copied unchanged.
        /// </summary>
        public class DataResponseUser{
            public int Id {get;set;}
            public string deviceid {get;set;}
            public string adsid {get;set;}
        
            public string facebookId {get;set;}
            public string googleId {get;set;}
            public string appstoreId {get;set;}
        
            
        
            public string NameuserClient {get;set;}
            public string coinClient {get;set;}
            public string diamondClient {get;set;}

            public string userlevelClient {get;set;}
            public string levelmapClient {get;set;}
            public string countvideoClient {get;set;}
            
            public string moneyinappClient {get;set;}
            public string internumberClient {get;set;}
            
            public string typeUserClient {get;set;}
            public string sessionnumberClient {get;set;}
            
            public string first_loginClient {get;set;}
            public string last_loginClient {get;set;}
            
            public string jsondataClient {get;set;}
            public string saveOnlyId {get;set;}
            
        }
 
        /// <summary>
        /// Mirrors the reply's outer object, whose profile sits under the "dataResponseUser" key.
        /// </summary>
        public class User
        {
            /// <summary>
            /// Uses Converter.Settings, so the reply is read with metadata handling switched off.
            /// </summary>
            public static User FromJson(string json) => JsonConvert.DeserializeObject<User>(json, Converter.Settings);
        
            [JsonProperty("dataResponseUser")]
            public DataResponseUser dataResponseUser { get; set; }
        }

        internal static class Converter
        {
            /// <summary>
            /// With MetadataPropertyHandling.Ignore, keys such as "$id", "$ref" or "$type" in the
            /// reply get no special meaning during deserialization.
            /// </summary>
            public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
            {
                MetadataPropertyHandling = MetadataPropertyHandling.Ignore,

            };
        }
    }



    
}
