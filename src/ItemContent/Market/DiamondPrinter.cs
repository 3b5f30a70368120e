/*
 * Formats the diamond market texts: costs go through the game's number formatter, remaining bonus
 * seconds become a clock, and each item index gets its own subtitle.
 */
namespace OBRETIX.ItemContent.Market {
	internal sealed class DiamondPrinter {
		public string GetCost(double cost){ // print number in a more understandable format
			return GameManager.Instance.NumStr(cost);
		}

		public string GetTime(float time){
			// Pads one-digit seconds, so 7 gives "00:07" and 30 gives "00:30".
			if(time < 10)
				return string.Format("00:0{0}", time);
			return string.Format("00:{0}", time);
		}

		public string GetSubtitle(byte index){
			switch(index){
			case 0: return TextReader.GetString("ItemContent/Market/Subtitle/RefresherBonus");
			case 1: return TextReader.GetString("ItemContent/Market/Subtitle/VisitorBonus");
			case 2: return TextReader.GetString("ItemContent/Market/Subtitle/CapacityFull");
			default: return string.Empty;
			}
		}
	}
}
