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
        private string jsonDataGet;
        public User user;
        public static ClientServerData instance;
        DataController _dataController;

        private string urlLink; 
        private string urlTest;
        
        void Awake(){

            // The first instance wins and later ones leave the static reference alone, yet every
            // instance still survives scene loads.
            if(instance==null){
                instance=this;
            }
            
            DontDestroyOnLoad(this.gameObject);
            // urlLink, the profile server's user address, is used for uploads and fetches; the
            // server's own address is the setting PROFILE_SERVER_URL. urlTest and testServer are
            // not read by the code in this class.
            urlLink=(Environment.GetEnvironmentVariable("PROFILE_SERVER_URL") ?? "http://localhost:8080")+"/user";
            urlTest="URL TEST";
            
            
        }

        


        private void Start(){

            _dataController=DataController.instance;

        }

        /// <summary>
        /// Public entry point: starts the fetch as a coroutine on this object, so it stops if the
        /// object is disabled or destroyed.
        /// </summary>
        public void GetUserFromServer(int Id, string facebookId, string googleId, string appstoreId){
            StartCoroutine(GetUser(Id,facebookId,googleId,appstoreId));
        }
        
        IEnumerator PostRequest(string url,string json,bool showNotice)
        {
            var uwr = new UnityWebRequest(url, "POST");
            byte[] jsonToSend = new System.Text.UTF8Encoding().GetBytes(json);
            uwr.uploadHandler = (UploadHandler)new UploadHandlerRaw(jsonToSend);
            uwr.downloadHandler = (DownloadHandler)new DownloadHandlerBuffer();
            uwr.SetRequestHeader("Content-Type", "application/json");

            yield return uwr.SendWebRequest();
            DataParam.disableWaitPanel?.Invoke(true);

            // Network and HTTP failures share this branch; the popup appears only when the caller
            // asked for a notice, and the response body is never read.
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                if(showNotice){
                    // The menu's notice shows it, so an upload that fails outside the menu cannot show
                    // the popup.
                    var popup=MenuController.instance.warningPanel;
                    
                    
                    popup.OpenMe("Lỗi xảy ra, vui lòng thử lại sau");
                    
                }
                
                    yield return null;
            
            }
            else
            {
                yield return null;
                // Only the raw response text is kept and logged; the profile in saveInfoServer is not
                // updated from the upload reply.
                jsonDataGet = uwr.downloadHandler.text;

                /*debug log*/
                Debug.Log("Post data completed!");
                Debug.Log(jsonDataGet);
            }


        }


        IEnumerator GetUser(int Id, string facebookId, string googleId, string appstoreId)
        {
            // Each identifier becomes one path segment with no escaping, so an empty id gives an
            // empty segment and characters such as '/' change the path.
            string url=urlLink+"/"+Id+"/"+facebookId+"/"+googleId+"/"+appstoreId;
            var uwr = new UnityWebRequest(url, "GET");

            uwr.downloadHandler = (DownloadHandler)new DownloadHandlerBuffer();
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
                // Parsing runs only on a successful request; malformed JSON throws here and ends
                // the coroutine before saveInfoServer is touched.
                user = ClientServerData.User.FromJson(jsonDataGet);

                
                // A response without a dataResponseUser object leaves saveInfoServer untouched, but
                // the completion message is still logged.
                if(user.dataResponseUser!=null){
                    _dataController.saveInfoServer.id=this.user.dataResponseUser.Id;
                    _dataController.saveInfoServer.deviceid=this.user.dataResponseUser.deviceid;    
                    _dataController.saveInfoServer.adsid=this.user.dataResponseUser.adsid;  
                    
                    _dataController.saveInfoServer.facebookId=this.user.dataResponseUser.facebookId;  
                    _dataController.saveInfoServer.googleId=this.user.dataResponseUser.googleId;  
                    _dataController.saveInfoServer.appstoreId=this.user.dataResponseUser.appstoreId;  

                    _dataController.saveInfoServer.NameuserClient=this.user.dataResponseUser.NameuserClient;  
                    _dataController.saveInfoServer.coinClient=double.Parse(this.user.dataResponseUser.coinClient);    
                    _dataController.saveInfoServer.diamondClient=double.Parse(this.user.dataResponseUser.diamondClient);  
                    
                    _dataController.saveInfoServer.userlevelClient=int.Parse(this.user.dataResponseUser.userlevelClient);  
                    _dataController.saveInfoServer.levelmapClient=this.user.dataResponseUser.levelmapClient;  
                    _dataController.saveInfoServer.countvideoClient=int.Parse(this.user.dataResponseUser.countvideoClient);  

                    _dataController.saveInfoServer.moneyinappClient=double.Parse(this.user.dataResponseUser.moneyinappClient);  
                    _dataController.saveInfoServer.internumberClient=int.Parse(this.user.dataResponseUser.internumberClient);

                    _dataController.saveInfoServer.typeUserClient=this.user.dataResponseUser.typeUserClient;    
                    _dataController.saveInfoServer.sessionnumberClient=int.Parse(this.user.dataResponseUser.sessionnumberClient);  

                    _dataController.saveInfoServer.first_loginClient=this.user.dataResponseUser.first_loginClient;    
                    _dataController.saveInfoServer.last_loginClient=this.user.dataResponseUser.last_loginClient;  
                    
                    _dataController.saveInfoServer.jsondataClient=this.user.dataResponseUser.jsondataClient;    
                    _dataController.saveInfoServer.saveOnlyId=this.user.dataResponseUser.saveOnlyId;  

                    // Clears the parsed response and raw text once every field is copied, so later
                    // reads must use saveInfoServer rather than user.dataResponseUser.
                    this.user.dataResponseUser=null;
                    this.jsonDataGet=default;
                    
                    
                    // CheckCreateDate is given the first-login value just copied into saveInfoServer,
                    // so this check must stay after the copy block.
                    bool checkTime=CheckCreateDate(_dataController.saveInfoServer.first_loginClient);

                    if(checkTime==false){
                        MenuController.instance.campainPanel.HideElementLevelMapIfTimeNotInter();
                    }
                    
                    


                }
                

                /*debug log*/
                Debug.Log("Get user completed!");
                
            }
        }


        public void CreateDataUserToServer(bool showNotice){
            // Serializes the whole shared profile from DataController.saveInfoServer and posts it to
            // urlLink; nothing here waits for or reads the result, so callers cannot tell whether
            // the upload succeeded.
            string jsonMyUser=JsonConvert.SerializeObject(_dataController.saveInfoServer);
            StartCoroutine(PostRequest(urlLink,jsonMyUser,showNotice));
            
            
        }

        /// <summary>
        /// Every counter, currency and date arrives as a string; the counters and currencies are
        /// parsed into saveInfoServer's number fields, the rest copied unchanged.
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
 
        public class User
        {
            public static User FromJson(string json) => JsonConvert.DeserializeObject<User>(json, Converter.Settings);
        
            /// <summary>
            /// Only this nested object is read; any other top-level fields in the response are
            /// ignored.
            /// </summary>
            [JsonProperty("dataResponseUser")]
            public DataResponseUser dataResponseUser { get; set; }
        }

        internal static class Converter
        {
            public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
            {
                MetadataPropertyHandling = MetadataPropertyHandling.Ignore,

            };
        }
    }



    
}
