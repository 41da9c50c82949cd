/*
 * Extends the ASP.NET AdRotator so that an ad whose image URL contains ".swf" is drawn as a Flash
 * player wrapped in a link, rather than the default image link. OnAdCreated runs before Render,
 * records whether the chosen ad is a movie, and keeps its URLs in fields. Render reads those
 * fields to choose between the Flash markup and the base rendering.
 */
using System;
using System.Web;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AdRotator
{

    public class FlashAdRotator : System.Web.UI.WebControls.AdRotator
    {
        /// <summary>
        /// Set again on each ad creation, and true only while the current ad is a movie.
        /// </summary>
        bool blnSWF;
        string strImgUrl;
        string strNavUrl;

        protected override void Render(HtmlTextWriter writer)
        {
            if (blnSWF)
            {
                // The markup is a composite format string, so any literal brace added to it would
                // have to be doubled.
                StringBuilder sbMsg = new StringBuilder(@"<a href='{3}'><object classid='clsid:d27cdb6e-ae6d-11cf-96b8-444553540000' ");

                sbMsg.Append(@"codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=9,0,0,0' width='{0}' height='{1}'>");
                sbMsg.Append(@"<param name='allowScriptAccess' value='sameDomain' /> ");
                sbMsg.Append(@"<param name='allowFullScreen' value='false' /> ");
                sbMsg.Append(@" <param name='movie' value='{2}' /> ");
                sbMsg.Append(@" <param name='quality' value='high' /> ");

                sbMsg.Append(@" <embed src='{2}' quality='high' allowScriptAccess='sameDomain' allowFullScreen='false' ");
                sbMsg.Append(@" pluginspage='http://www.macromedia.com/go/getflashplayer' type='application/x-shockwave-flash' width='{0}' height='{1}' /></object></a>");

                // Placeholders {0} and {1} take the control's Width and Height, and {2} takes the
                // movie URL in both the param and embed tags. The navigate URL is passed as {3},
                // the link around the player; both URLs are resolved for the client first.
                writer.Write(sbMsg.ToString(), this.Width, this.Height, ResolveClientUrl(strImgUrl), ResolveClientUrl(strNavUrl));
            }
            else
                base.Render(writer);
        }

        protected override void OnAdCreated(AdCreatedEventArgs e)
        {

            // Calling the base first raises the AdCreated event, so the test below sees any URL
            // that a handler changed.
            base.OnAdCreated(e);

            // A case-insensitive substring test, so both "Banner.SWF" and "a.swf?x=1" match.
            if (e.ImageUrl.ToLower().IndexOf(".swf") != -1)
            {
                blnSWF = true;
                strImgUrl = e.ImageUrl.ToString();
                strNavUrl = e.NavigateUrl.ToString();
            }
            else
            {
                // The old URLs stay in the fields, but Render ignores them while the flag is
                // false.
                blnSWF = false;
            }
        }

    }
}
