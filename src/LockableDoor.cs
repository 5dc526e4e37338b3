/*
 * A door that refuses to open while locked and is unlocked by using a matching inventory item. The
 * constructor routes the base door's open check to Open. AddedToGame restores the locked flag from
 * the save state when a save name is set. ItemInteract clears the flag, drops the player's held
 * item and writes the unlocked state back under the same name.
 */
using System;
using System.Linq;
using PixelEngine;
using Microsoft.Xna.Framework.Graphics;

namespace AdventureLib
{
    public class LockableDoor : Door
    {
        private String _key;             // what key needed
        private bool _locked;               // is the door locked
        private String _saveStateName;      // name of option in save state
        private String _lockSound;          // sound when locked

        public String Key { get { return _key; } set { _key = value; } }
        public bool Locked {  get { return _locked; } set { _locked = value; } }
        public String SaveStateName { get { return _saveStateName; } set { _saveStateName = value; } }
        public String LockSound {  get { return _lockSound; } set { _lockSound = value; } }

        public LockableDoor() : base()
        {
            // Routes the base door's open request through Open so a locked door can refuse it.
            OpenAction = Open;
            LockSound = "DoorUnlock";
        }

        // This function needs to get the locked state from save state
        public override void AddedToGame()
        {
            base.AddedToGame();

            if (!String.IsNullOrEmpty(SaveStateName))
            {
                if (PixSaveState.HasKey(SaveStateName))
                {
                    // Replaces the configured Locked value only when a saved entry exists;
                    // otherwise the default stays.
                    Locked = PixSaveState.GetBool(SaveStateName);
                }
            }
        }

        // Prevents opening if locked
        private bool Open(PixEntity entity)
        {
            // The player gets a locked sound and a spoken message, while any other entity is
            // refused silently.
            if (entity is AdventurePlayer)
            {
                if (Locked)
                {
                    PixGame.Instance.PlaySound("LockedDoor", Volume);
                    AdventureGameState.Instance.Player.SayText("It's locked.");
                    return false;
                }
                else
                    return true;
            }
            else
                return !Locked;
        }

        // return only if item matches Key
        public override bool CanItemInteract(InventoryItem item)
        {
            // Exact, case-sensitive comparison, so only an item named exactly as Key can unlock.
            return item.Name == Key;
        }

        // return the interact text
        public override string GetItemInteractText(InventoryItem item)
        {
            return "Unlock Door with " + item.Name;
        }

        // unlock door
        public override void ItemInteract(InventoryItem item)
        {
            // Clears the player's held item before unlocking.
            AdventureGameState.Instance.Player.Item = null;
            Locked = false;
            if (!String.IsNullOrEmpty(SaveStateName))
            {
                PixSaveState.SetBool(SaveStateName, false);
            }
            PixGame.Instance.PlaySound(LockSound, Volume);
        }
    }
}
