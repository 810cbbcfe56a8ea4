/*
 * Holds seven public ATNativeItemProperty fields: a parent entry plus one each for app icon, main
 * image, title, description, ad logo and call-to-action button.
 */
using UnityEngine;

namespace AnyThinkAds.Api{
	public class ATNativeConfig
	{
		public ATNativeItemProperty  parentProperty;

		public ATNativeItemProperty  appIconProperty;

		public ATNativeItemProperty  mainImageProperty;

		public ATNativeItemProperty  titleProperty;

		public ATNativeItemProperty  descProperty;

		public ATNativeItemProperty  adLogoProperty;
	
		public ATNativeItemProperty ctaButtonProperty;
	}
}
