/*
 * Serializable weapon entry that pairs the used weapon object with its holstered counterpart and
 * animation type.
 */
using System;
using UnityEngine;

namespace CoverShooter
{
    [Serializable]
    public struct WeaponDescription
    {
        [Tooltip("Link to the weapon object containg a Gun component.")]
        public GameObject Item;
        [Tooltip("Link to the holstered weapon object which is made visible when the weapon is not used.")]
        public GameObject Holster;
        [Tooltip("Defines character animations used with this weapon.")]
        public WeaponType Type;

        public Gun Gun
        {
            get
            {
                // Looks up the component on every access; a missing Item gives null.
                return Item != null ? Item.GetComponent<Gun>() : null;
            }
        }
    }
}
