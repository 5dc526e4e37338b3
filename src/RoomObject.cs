using System;
using PixelEngine;

namespace AdventureLib
{
	/// <summary>
	/// An object that is placed in a room.
	/// </summary>
	public class RoomObject : PixEntity
	{
		/// <summary>
		/// The room that this object is a part of.
		/// </summary>
		public virtual Room Room
		{
			get;
			set;
		}
		
		/// <summary>
		/// The name of this room object. For use in 
		/// gernerating lists of room objects for use 
		/// by the scripting engine.
		/// </summary>
		public virtual string Name
		{
			get;
			set;
		}
		
		/// <summary>
		/// The X coordinate of the center of the object in room coordinates.
		/// </summary>
		public virtual float RoomXCenter
		{
			get
			{
				return MidX;
			}
		}
		
		/// <summary>
		/// Controls the volume decay of sounds made by this object.
		/// These are volume variables: 
		/// let r = distance from listener to the object, and f be the 
		/// volume decay factor. Then the volume of the sound can be 
		/// calculated by the following formula:<br/>
		/// volume = min(1, d / r)<br/>
		/// The value of d is standardized to PixGame.PixelScale * f.
		/// </summary>
		public float VolumeDecayFactor
		{
			get;
			set;
		}

		/// <summary>
		/// If an object is lit, it will tint itself by the room's light color. 
		/// For most of the game, the room light color is white, so this 
		/// distinction is not very important. However, when you want a light to 
		/// go out, you can disable lighting on the RoomObjects.
		/// </summary>
		public bool IsLit
		{
			get;
			set;
		}
		
		/// <summary>
		/// Simple draw causes this object to just be drawn like any other entity in 
		/// the pixel engine. By default, it is false, which means that the object
		/// must be part of the current room to be drawn, etc.
		/// </summary>
		public bool SimpleDraw
		{
			get;
			set;
		}
		
		/// <summary>
		/// Indicates the volume that a sound should be played at by 
		/// the listener at the focus object (Camera or player character)
		/// for it to be heard from this object.
		/// </summary>
		public virtual float Volume
		{
			get
			{
				// Sounds from objects without a room, or in another zone, are silent. This reads
				// CurrentRoom.Zone, so a current room must be set.
				if (Room == null || Room.Zone != 
					AdventureGameState.Instance.CurrentRoom.Zone)
					return 0.0f;
				
				// The camera position comes from Scene, so an object outside a scene is silent.
				if (Scene == null)
					return 0.0f;

				float distanceVal = 0.0f;
				
				if (AdventureGameState.Instance.CameraFocusEntity == null)
				{
					// With no focus entity, distance is measured from the center of the screen in
					// room coordinates.
					distanceVal= 
						GetDistance(Scene.CameraX + PixGame.Instance.ScreenWidth / 2, 
							Scene.CameraY + PixGame.Instance.ScreenHeight / 2);
				}
				else
				{
					distanceVal = 
						GetDistance(AdventureGameState.Instance.CameraFocusEntity);
				}
				
				// Full volume within PixelScale * VolumeDecayFactor of the listener, then falling
				// off inversely with distance. For example, if that product is 60, a distance of
				// 120 gives 0.5, which is then scaled by FadeLevel. A zero distance gives an
				// infinite ratio that Min clamps to 1.
				return Math.Min(1.0f, 
					PixGame.PixelScale * VolumeDecayFactor / 
						distanceVal) * AdventureGameState.Instance.FadeLevel;
			}
		}
		
		/// <summary>
		/// Constructs a new RoomObject.
		/// </summary>
		public RoomObject()
		{
			VolumeDecayFactor = 30.0f;
			IsLit = true;
		}
		
		/// <summary>
		/// Initializes this room object based on a simple image.
		/// </summary>
		/// <param name="textureName">Texture name.</param>
		public void InitializeFromSimpleImage(string textureName)
		{
			Image = PixGame.Instance.GetImage(textureName);
		}
		
		/// <summary>
		/// Any type of room object can override this method to 
		/// receive a notification when it is added to the room.
		/// </summary>
		public virtual void AddedToRoom()
		{
		}
		
		/// <summary>
		/// Any type of room object can override this method to 
		/// receive a notification when it is removed from the room.
		/// </summary>
		public virtual void RemovedFromRoom()
		{
		}
		
		/// <summary>
		/// Plays a sound at the normal Volume for this object.
		/// </summary>
		/// <param name="sound">The name of the sound to play.</param>
		public virtual void PlaySound(string sound)
		{
			PixGame.Instance.PlaySound(sound, Volume);
		}

		/// <summary>
		/// Draw this instance. Overridden to allow simple draw to be supported, and 
		/// to color all room objects by the current room's light color.
		/// </summary>
		public override void Draw()
		{
			// Simple draw skips the zone check, culling and lighting.
			if (SimpleDraw)
			{
				base.Draw();
				return;
			}
			
			//Standard pixel engine for entities are pretty simple 
			//in drawing logic.
			//But we have more delicate logic here to only draw things 
			//that are in the current room, and are currently 
			// on the screen.
			if (Room == null || Room.Zone != AdventureGameState.Instance.CurrentRoom.Zone)
				return;
			
			// Culling compares the left and top edges against the far screen edges, and the
			// bounding box against the camera origin.
			if (X > Scene.CameraX + AdventureGame.Instance.ScreenWidth)
				return;
			
			if (BoundingBox.Right < Scene.CameraX)
				return;
			
			if (Y > Scene.CameraY + AdventureGame.Instance.ScreenHeight)
				return;
			
			if (BoundingBox.Bottom < Scene.CameraY)
				return;

			//This is the fun part. Just change the color while we're drawing, 
			//then change it back when we are done.
			PixColor beforeColor = Color;
			
			//Set color to the room's light value.
			if (IsLit && Room != null)
			{
				// The tint multiplies the stored Color, so the saved value is written back after
				// drawing; otherwise the tint would compound every frame.
				Color *= Room.LightColor;
			}
			
			base.Draw();
			
			//Set color back to before value.
			Color = beforeColor;
		}
	}
}
