using Newtonsoft.Json;

namespace Talvotor.API.Models.WheelOfFortune.Award
{
    // "{\"message\":\"The request completed successfully\",\"description\":\"The lottery reward please!\",\"award\":false}"
    public class WheelRepostResponse
    {
    }
}
