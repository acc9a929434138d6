/*
 * Holds one content entry's priority, scale, alignment and two link strings; ToString joins them
 * into one labelled line.
 */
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

    public override string ToString() {
      return  "priority = " + priority + " scale = " + scale + " align = " + align + " button = " + buttonDownloadLink +" click = "+ buttonClickLink;
      
    }
  }
}
