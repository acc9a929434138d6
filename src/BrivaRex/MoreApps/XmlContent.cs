using UnityEngine;

namespace BrivaRex.MoreApps
{
   public class XmlContent {
    public int priority;
    public float scale;
    public string align;
    public string buttonDownloadLink;
    public string buttonClickLink;
        public XmlContent() {
        }

    /// <summary>
    /// Null fields concatenate as empty text, so this works on partly filled entries.
    /// </summary>
    public override string ToString() {
      return  "priority = " + priority + " scale = " + scale + " align = " + align + " button = " + buttonDownloadLink +" click = "+ buttonClickLink;
      
    }
  }
}
