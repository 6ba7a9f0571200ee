using System;
using System.Reflection;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Client.Logger;
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService
{
	public class EncryptingJsonConverter : JsonConverter
	{
		private readonly ICryptography _crypto;
		private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public EncryptingJsonConverter()
		{
			_crypto = new C4Cryptography();
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			var input = (string)value;

			if (string.IsNullOrEmpty(input))
			{
				writer.WriteNull();
				return;
			}

			try
			{
				writer.WriteValue(_crypto.Encrypt(input));
			}
			catch (Exception ex)
			{
				_log.ErrorFormat("Unexpected error: {0}", ex);
				writer.WriteNull();
			}
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			var input = reader.Value as string;

			if (string.IsNullOrEmpty(input))
			{
				return reader.Value;
			}

			try
			{
				return _crypto.Decrypt(input);
			}
			catch (Exception ex)
			{
				_log.ErrorFormat("Unexpected error: {0}", ex);
				return string.Empty;
			}
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(string);
		}
	}
}
