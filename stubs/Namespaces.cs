// Stand-ins for the namespaces that only `using` lines name (ad, attribution and helper libraries):
// empty declarations.
namespace GoogleMobileAds.Api { }
namespace com.adjust.sdk { }
namespace TalvirixEssentiaLib { }
namespace AdsLibrary { }
namespace UnityEngine.Advertisements { }
