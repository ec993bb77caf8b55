/*
 * Fills the hover pop-up for one shop entry, either from a fast-track MachineSummary or from a
 * community RentalSlotData. For a community entry, the thumbnail is loaded through the injected
 * IThumbnailLoader. Each Show call stores the shown item in _shownItem. The load callback goes
 * through an ItemThumbnailContext that remembers which item asked, and applies the texture only if
 * that item is still the one shown.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Svelto.IoC;

namespace Mothership
{
	public sealed class RobotShopPopUpItemView : MonoBehaviour
	{
		public UILabel title;

		public UILabel tier;

		public UILabel robotClass;

		public UILabel description;

		public UILabel creator;

		public GameObject lockedRoot;

		public UILabel levelRequired;

		public GameObject promoRoot;

		public UITexture thumbnail;

		public UISprite fastTrackThumbnail;

		private object _shownItem;

		/// <summary>
		/// Built once per view from a pooled pattern, with whitespace in the pattern ignored; it
		/// trims the robot-class name before display.
		/// </summary>
		private Regex _framePrefixTrim = new Regex(StringPool.GetString(-685582667), RegexOptions.IgnorePatternWhitespace);

		[Inject]
		internal IThumbnailLoader ThumbnailLoader
		{
			private get;
			set;
		}

		internal void ShowFastTrackItem(MachineSummary fastTrackRobot)
		{
			// _shownItem records the robot now shown, so a thumbnail that arrives late for another
			// robot is ignored.
			this._shownItem = fastTrackRobot;
			this.title.text = fastTrackRobot.GetName();
			this.tier.text = fastTrackRobot.GetCost().ToString();
			this.description.text = fastTrackRobot.GetAuthor();
			this.fastTrackThumbnail.spriteName = fastTrackRobot.GetThumbnail();
			this.lockedRoot.SetActive(false);
			this.promoRoot.SetActive(true);
		}

		internal void ShowCommunityItem(RentalSlotData community)
		{
			RobotShopPopUpItemView.ItemThumbnailContext context = new RobotShopPopUpItemView.ItemThumbnailContext();
			context.item = community;
			context.owner = this;
			this._shownItem = context.item;
			this.title.text = context.item.GetDisplayName();
			this.tier.text = context.item.GetTier().ToString();
			// The class number is cast to RobotClass and its enum name is taken; every regex match
			// in that name is then replaced with a pooled string.
			this.robotClass.text = this._framePrefixTrim.Replace(((RobotClass)context.item.GetRobotClass()).ToString(), StringPool.GetString(-685625722));
			this.description.text = context.item.GetDescription();
			this.creator.text = context.item.GetCreator();
			// The locked overlay shows when uac() is false, and gwx() is formatted into the
			// required-level label.
			this.lockedRoot.SetActive(!context.item.uac());
			this.levelRequired.text = string.Format(StringPool.GetString(-685582649), context.item.gwx());
			this.promoRoot.SetActive(false);
			// The callback carries context.item, so a thumbnail that finishes after the mouse has
			// moved to another entry is checked against the new one.
			this.ThumbnailLoader.LoadThumbnail(context.item.GetThumbnailKey(), new Action<Texture2D>(context.OnThumbnailLoaded));
		}

		/// <summary>
		/// This is a reference comparison: the image is dropped unless requestedItem is the very
		/// object last passed to a Show call.
		/// </summary>
		private void OnImageLoaded(object requestedItem, Texture2D image)
		{
			if (requestedItem != this._shownItem)
			{
				return;
			}
			this.thumbnail.mainTexture = image;
		}

		/// <summary>
		/// Captures the requesting item and the view for one thumbnail request, so each load keeps
		/// its own item even after later requests.
		/// </summary>
		private sealed class ItemThumbnailContext
		{
			internal RentalSlotData item;

			internal RobotShopPopUpItemView owner;

			internal void OnThumbnailLoaded(Texture2D image)
			{
				owner.OnImageLoaded(item, image);
			}
		}
	}
}
