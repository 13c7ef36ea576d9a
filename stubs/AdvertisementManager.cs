// Stand-in of the ad service's component, not the service: it shows no ads. It stays enabled, as in the unpaid
// lite edition; only a test's own call disables it.
using UnityEngine;

public class AdvertisementManager : MonoBehaviour {
}
