// Stands in for the company's web service: each method is a POST to /<Method> with its arguments as a JSON object,
// answered with {"<Method>Result": ..., "<Method>ResultSpecified": true}; what it receives is kept in the data folder.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ServiceStub;

public static class ServiceApp
{
    static readonly object gate = new();
    static readonly JsonSerializerOptions plain = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    static readonly string[] saves = ["SaveATP", "SaveFormerDetail", "SaveAgroCustomer", "SaveMeetings", "SaveOfficeWork", "SaveEmployeeAttendance", "InsertFarmerDemoFollowUp"];

    public static void Main(string[] args) => Create(args).Run();

    // The data folder is dataDir, else the setting QUATENO_SERVICE_DATA, else ./service-data.
    public static WebApplication Create(string[] args, string dataDir = null)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        WebApplication app = builder.Build();
        string data = Path.GetFullPath(dataDir ?? app.Configuration["QUATENO_SERVICE_DATA"] ?? "service-data");
        JsonObject master = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "MasterData.json")),
            documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
        JsonArray places = master["M_Jurisdiction"].AsArray();

        app.MapPost("/{method}", async (string method, HttpRequest request) =>
        {
            JsonNode a = await JsonNode.ParseAsync(request.Body) ?? new JsonObject();
            JsonNode result = method switch
            {
                _ when saves.Contains(method) => Store(data, method, a["json"]),
                "App_Login_History" => Store(data, method, a["json"]).ToString(),
                "save_db_Bkup" => Backup(data, Convert.FromBase64String((string)a["dbFile"]), (string)a["deviceId"]),
                "GetOfflineDataAccess" => master.ToJsonString(plain),
                "GetStateAll" => Places(places, 2, null),
                "GetJurisdictionByLevelIdAndParantJurisdictionId" => Places(places,
                    (bool)a["levelIdSpecified"] ? (int)a["levelId"] : null, (bool)a["parentIdSpecified"] ? (int)a["parentId"] : null),
                "Get_FollowUp_Detail" => Farmers(data, places, (string)a["mobileNo"]),
                _ => null
            };
            return result == null ? Results.NotFound()
                : Results.Text(new JsonObject { [method + "Result"] = result, [method + "ResultSpecified"] = true }.ToJsonString(plain), "application/json");
        });
        return app;
    }

    // Appends each record (one JSON object or an array of them) as a line of <data>/<method>.jsonl; answers the count.
    static int Store(string data, string method, JsonNode json)
    {
        JsonNode records = JsonNode.Parse((string)json);
        List<JsonNode> list = records is JsonArray array ? [.. array] : [records];
        lock (gate)
        {
            Directory.CreateDirectory(data);
            File.AppendAllLines(Path.Combine(data, method + ".jsonl"), list.Select(r => r.ToJsonString(plain)));
        }
        return list.Count;
    }

    static int Backup(string data, byte[] bytes, string deviceId)
    {
        string folder = Path.Combine(data, "backup");
        lock (gate)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(deviceId ?? "unknown") + ".db"), bytes);
        }
        return 1;
    }

    static string Places(JsonArray places, int? level, int? parent) =>
        new JsonArray([.. places.Where(p => (level == null || (int)p["M_Level_Id"] == level) && (parent == null || (int)p["Parent_Jurisdiction_Id"] == parent))
            .Select(p => new JsonObject { ["M_Jurisdiction_Id"] = (int)p["M_Jurisdiction_Id"], ["Jurisdiction_Name_Eng"] = (string)p["Jurisdiction_Name_Eng"] })]).ToJsonString(plain);

    static JsonNode Place(JsonArray places, int id) => places.FirstOrDefault(p => (int)p["M_Jurisdiction_Id"] == id);

    // The stored farmers with that mobile number; a farmer's number on the service is its line in SaveFormerDetail.jsonl.
    // "" when there is none.
    static string Farmers(string data, JsonArray places, string mobileNo)
    {
        string file = Path.Combine(data, "SaveFormerDetail.jsonl");
        string[] lines;
        lock (gate) lines = File.Exists(file) ? File.ReadAllLines(file) : [];
        var found = new JsonArray();
        for (int i = 0; i < lines.Length; i++)
        {
            JsonNode f = JsonNode.Parse(lines[i]);
            if ((string)f["Mobile_No"] != mobileNo) continue;
            JsonNode district = Place(places, (int?)(f["DistrictId"] ?? f["M_Jurisdiction_App_Id"]) ?? 0);
            JsonNode state = district == null ? null : Place(places, (int)district["Parent_Jurisdiction_Id"]);
            found.Add(new JsonObject
            {
                ["Tbl_Farmer_Id"] = i + 1,
                ["Farmer_Name"] = (string)f["Farmer_Name"],
                ["Mobile_No"] = (string)f["Mobile_No"],
                ["State_Name"] = (string)state?["Jurisdiction_Name_Eng"],
                ["District_Name"] = (string)district?["Jurisdiction_Name_Eng"],
                ["Village"] = (string)f["Village"],
                ["taluka"] = (string)f["taluka"]
            });
        }
        return found.Count == 0 ? "" : found.ToJsonString(plain);
    }
}
