using System.Web;
using System.Web.UI;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// The start of the screen: Web.config maps UID02605B.aspx here, and each request goes through
	/// UID02605BUI as OnInit, Process, Render.
	/// </summary>
	public class UID02605BHandler : IHttpHandler
	{
		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest(HttpContext objHttpContext)
		{
			UID02605BUI objAction = new UID02605BUI();
			objAction.OnInit(objHttpContext);
			objAction.Process();
			objHttpContext.Response.ContentType = "text/html";
			HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			objAction.Render(objTextWriter);
			objTextWriter.Flush();
		}
	}
}
