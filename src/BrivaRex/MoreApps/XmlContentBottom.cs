using UnityEngine;

namespace BrivaRex.MoreApps
{
   public class XmlContentBottom {
    public string buttonDownloadLink;
    public string buttonClickLink;
    
    public XmlContentBottom() {
    }

    /// <summary>
    /// Null links concatenate as empty text, so this never throws.
    /// </summary>
    public override string ToString() {
      return  "button = " + buttonDownloadLink +" click = "+ buttonClickLink;
      
    }
  }
}
