using Quasario.Common.Driver.Collections;
using System;
using System.Xml;

namespace galberex
{
	/// <summary>
	/// This class parses the driver's XML replies and raises the template, category, severity,
	/// error and send events that the plug-in's controls subscribe to.
	/// </summary>
	public class Agent : Quasario.Common.Driver.AgentBase
	{
		/// <summary>
		/// Until the first send this holds DateTime.MinValue, which NotificationSentRecently treats
		/// as no send pending.
		/// </summary>
		private System.DateTime m_timeLastNotificationSent;

		//Event Handler delegates, for firing to the forms
		internal event TemplateSelectionChangedHandler OnTemplateSelectionChanged;
		internal event TemplateAddedHandler OnTemplateAdded;
		internal event TemplateModifiedHandler OnTemplateModified;
		internal event TemplateDeletedHandler OnTemplateDeleted;
		internal event TemplateListChangedHandler OnTemplateListChanged;
		internal event TemplateListEmptyHandler OnTemplateListEmpty;
		internal event CategoriesChangedHandler OnCategoriesChanged;
		internal event SeveritiesChangedHandler OnSeveritiesChanged;
		internal event ErrorHandler OnError;
		internal event NotificationSentHandler OnNotificationSent;

		public Agent() : base("ignored", "Push Notification", "galberex")
		{
			
		}

		/// <summary>
		/// Return all the events for this module to the driver engine
		/// </summary>
		public override DriverEventList GetEvents()
		{
			/// The proper type of object to return is a VersionedDriverEventList, but since we don't support version
			/// changes, a normal DriverEventList will suffice.
			DriverEventList l = new DriverEventList();

			// Add in the events supported by this driver.
			l.Add(new Quasario.Common.Driver.DriverEvent(1, "notificationEvent", "When push notification is sent"));

			return l;
		}

		/// <summary>
		/// Overridden method that is called when the driver sends XML back to the agent
		/// </summary>
		/// <param name="xml"></param>
		public override void OnDataFromDriver(string xml)
		{
			//Create XML document from passed in data
			XmlDocument doc = CreateDocument(xml);
			// A null document means nothing is raised. One reply can carry several tags, and each
			// is tested on its own in this order, so a single reply can raise more than one event.
			if (doc != null)
			{
				//Check for a template added
				XmlNode subDoc = doc.SelectSingleNode("//template_added");
				if(subDoc != null)
				{
					// The template is looked up anywhere in the document, not only under
					// template_added, so the first template element in the reply is the one used.
					XmlNode templateXML = doc.SelectSingleNode("//template");
					if(templateXML != null)
					{
						NotificationTemplate nt = new NotificationTemplate(this);
						nt.PopulateTemplate(templateXML.OuterXml);
						FireTemplateAdded(nt);
					}
				}
				
				//Check for a failed add
				subDoc = doc.SelectSingleNode("//add_template_failed");
				if(subDoc != null)
				{
					FireError("Unable to add push notification: " + subDoc.InnerText);
				}

				//Check for a modified template
				subDoc = doc.SelectSingleNode("//template_modified");
				if(subDoc != null)
				{
					// The same whole-document lookup applies here, so the first template element
					// in the reply is used.
					XmlNode templateXML = doc.SelectSingleNode("//template");
					if(templateXML != null)
					{
						NotificationTemplate nt = new NotificationTemplate(this);
						nt.PopulateTemplate(templateXML.OuterXml);
						FireTemplateModified(nt);
					}
				}

				//Check for a failed modification
				subDoc = doc.SelectSingleNode("//modify_template_failed");
				if(subDoc != null)
				{
					FireError("Unable to modify push notification: " + subDoc.InnerText);
				}

				//Check for a deleted template
				subDoc = doc.SelectSingleNode("//template_deleted");
				if(subDoc != null)
				{
					XmlNode templateID = doc.SelectSingleNode("//templateid");
					if(templateID != null)
					{
						// Convert.ToInt32 throws if the templateid text is not a whole number, and
						// that exception leaves OnDataFromDriver.
						FireTemplateDeleted(Convert.ToInt32(templateID.InnerText));
					}
				}

				//Check for a notification sent
				subDoc = doc.SelectSingleNode("//notification_sent");
				if(subDoc != null)
				{
					FireNotificationSent(true, subDoc.InnerText);
				}

				//Check for a notification sent failure
				subDoc = doc.SelectSingleNode("//notification_failed");
				if(subDoc != null)
				{
					FireNotificationSent(false, "Error while trying to send push notification: " + subDoc.InnerText);
				}

				//Check for a categories update
				subDoc = doc.SelectSingleNode("//categories_updated");
				if (subDoc != null)
				{
					FireCategoriesChanged();
				}

				//Check for a categories update failure
				subDoc = doc.SelectSingleNode("//get_categories_failed");
				if (subDoc != null)
				{
					FireError("Unable to get categories from server: " + subDoc.InnerText);
				}

				//Check for a severities update
				subDoc = doc.SelectSingleNode("//severities_updated");
				if (subDoc != null)
				{
					FireSeveritiesChanged();
				}

				//Check for a severities update failure
				subDoc = doc.SelectSingleNode("//get_severities_failed");
				if (subDoc != null)
				{
					FireError("Unable to get severities from server: " + subDoc.InnerText);
				}
			}
		}

		/// <summary>
		/// Return/Set the name of the image to use for small versions of this product
		/// If you use a character '\\', then your directory begins after the Designer directory
		/// </summary>
		public override string SmallImage
		{
			get { return @"devices_sm\c4.gif"; }
		}
		/// <summary>
		/// Return/Set the name of the image to use for large versions of this product
		/// If you use a character '\\', then your directory begins after the Designer directory
		/// </summary>
		public override string LargeImage
		{
			get { return @"devices_sm\c4.gif"; }
		}

		internal void FireTemplateSelectionChanged(object item)
		{
			if(OnTemplateSelectionChanged != null)
				OnTemplateSelectionChanged(item);
		}

		/// <summary>
		/// Add, modify and delete each raise their own event first and then TemplateListChanged, so
		/// list listeners refresh after the item-level handlers have run.
		/// </summary>
		internal void FireTemplateAdded(NotificationTemplate nt)
		{
			if(OnTemplateAdded != null)
				OnTemplateAdded(nt);

			FireTemplateListChanged();
		}

		internal void FireTemplateModified(NotificationTemplate nt)
		{
			if(OnTemplateModified != null)
				OnTemplateModified(nt);

			FireTemplateListChanged();
		}

		internal void FireTemplateDeleted(int id)
		{
			if(OnTemplateDeleted != null)
				OnTemplateDeleted(id);

			FireTemplateListChanged();
		}

		internal void FireTemplateListChanged()
		{
			if(OnTemplateListChanged != null)
				OnTemplateListChanged();
		}

		internal void FireTemplateListEmpty()
		{
			if(OnTemplateListEmpty != null)
				OnTemplateListEmpty();
		}

		internal void FireCategoriesChanged()
		{
			if(OnCategoriesChanged != null)
				OnCategoriesChanged();
		}

		internal void FireSeveritiesChanged()
		{
			if(OnSeveritiesChanged != null)
				OnSeveritiesChanged();
		}

		internal void FireError(string error)
		{
			if(OnError != null)
				OnError(error);
		}

		/// <summary>
		/// A send result reaches the screens only if SendingNotification was called within the last
		/// 30 seconds. The timestamp is then cleared, so a send produces at most one
		/// NotificationSent event, and a later or unrequested reply is dropped.
		/// </summary>
		internal void FireNotificationSent(bool success, string message)
		{
			if(NotificationSentRecently())
			{
				ClearTimeOfLastNotificationSent();
				if(OnNotificationSent != null)
					OnNotificationSent(success, message);
			}
		}

		/// <summary>
		/// Override to specify pages supported by this driver
		/// </summary>
		/// <param name="controlType"></param>
		public override bool HasControl(Quasario.Designer.Interfaces.DriverControlType controlType)
		{
			bool bRet = false;
			// The cases here must match those in CreateControl. A type reported as supported but
			// not built there would get a null control.
			switch(controlType)
			{
				case Quasario.Designer.Interfaces.DriverControlType.Navigation:
					bRet = true;
				break;
				case Quasario.Designer.Interfaces.DriverControlType.View:
					bRet = true;
				break;
				case Quasario.Designer.Interfaces.DriverControlType.Commands:
					bRet = true;
				break;
				case Quasario.Designer.Interfaces.DriverControlType.Events:
					bRet = true;
				break;
				default:
					bRet = false;
				break;
			}

			return bRet;
		}

		/// <summary>
		/// Overridden method for control creation
		/// </summary>
		/// <param name="controlType"></param>
		public override System.Windows.Forms.Control CreateControl(Quasario.Designer.Interfaces.DriverControlType controlType)
		{
			System.Windows.Forms.Control f = null;
			
			switch(controlType)
			{
				case Quasario.Designer.Interfaces.DriverControlType.Navigation:
					f = new NavigationControl(this);
				break;
				case Quasario.Designer.Interfaces.DriverControlType.View:
					f = new ViewControl(this);
				break;
				case Quasario.Designer.Interfaces.DriverControlType.Commands:
					f = new CommandsControl(this);
				break;
				case Quasario.Designer.Interfaces.DriverControlType.Events:
					f = new EventsControl(this);
				break;
				default:
					f = null;
				break;
			}

			return f;
		}

		/// <summary>
		/// Call this before asking the driver to send. Without it, the matching notification_sent
		/// or notification_failed reply is ignored.
		/// </summary>
		public void SendingNotification()
		{
			m_timeLastNotificationSent = DateTime.Now;
		}

		/// <summary>
		/// MinValue means no send is pending. For example, with a send at 10:00:00, a reply at
		/// 10:00:25 is 25 seconds later and counts as recent, while one at 10:00:31 does not.
		/// </summary>
		public bool NotificationSentRecently()
		{
			if(m_timeLastNotificationSent == System.DateTime.MinValue)
				return false;

			TimeSpan ts = System.DateTime.Now - m_timeLastNotificationSent;
			if(ts.TotalSeconds <= 30)
				return true;
			return false;
		}

		public void ClearTimeOfLastNotificationSent()
		{
			m_timeLastNotificationSent = System.DateTime.MinValue;
		}
	}
}
