// Stand-in for the shooter kit's Gun and WeaponType: empty, no script calls a member of them.
using UnityEngine;

namespace CoverShooter
{
    public class Gun : MonoBehaviour
    {
    }

    public enum WeaponType
    {
    }
}
