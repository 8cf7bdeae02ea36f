// Stand-ins for SDKs that the scripts only name in using lines, and for the Audience Network
// AdChoices component that a native ad holds: empty.
namespace AppodealAds.Unity.Api { internal static class Empty { } }
namespace AppodealAds.Unity.Common { internal static class Empty { } }
namespace UnityEngine.Advertisements { internal static class Empty { } }
namespace BayatGames.SaveGameFree { internal static class Empty { } }
namespace Games.Helpers { internal static class Empty { } }

namespace AudienceNetwork
{
    public class AdChoices : UnityEngine.MonoBehaviour
    {
    }
}
