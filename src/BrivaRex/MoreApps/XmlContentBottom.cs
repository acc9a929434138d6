/*
 * Holds a download link and a click link, and ToString prints both in one labelled line.
 */
using UnityEngine;

namespace BrivaRex.MoreApps
{
   public class XmlContentBottom {
    public string buttonDownloadLink;
    public string buttonClickLink;
    
    public XmlContentBottom() {
    }

    public override string ToString() {
      return  "button = " + buttonDownloadLink +" click = "+ buttonClickLink;
      
    }
  }
}
