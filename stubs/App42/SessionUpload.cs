// Stands in for two App42 SDK result types that src/ only reads in callbacks and never requests:
// Session (com.shephertz.app42.paas.sdk.csharp.session) and Upload (...upload).
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.session
{
	public class Session
	{
		string userName, sessionId, invalidatedOn, strResponse;
		int totalRecords;
		IList<Attribute> attributeList;

		public string GetUserName() { return userName; }
		public string GetSessionId() { return sessionId; }
		public int GetTotalRecords() { return totalRecords; }
		public string GetInvalidatedOn() { return invalidatedOn; }
		public string GetStrResponse() { return strResponse; }
		public IList<Attribute> GetAttributeList() { return attributeList; }

		public class Attribute
		{
			string name, value;

			public string GetName() { return name; }
			public string GetValue() { return value; }
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.upload
{
	public class Upload
	{
		IList<File> fileList;

		public IList<File> GetFileList() { return fileList; }

		public class File
		{
			string url;

			public string GetUrl() { return url; }
		}
	}
}
