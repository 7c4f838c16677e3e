/*
 * Implements RestSharp's ISerializer on top of Json.NET. The default constructor builds a
 * serializer with camel-case property names and a null-value mode from ConstantPool, and the other
 * constructor keeps the caller's serializer as is. Both constructors set ContentType from
 * StringResources entry 399. Serialize writes the object through a JsonTextWriter into a
 * StringWriter, with formatting and quote character read from ConstantPool. Serialize does not
 * read RootElement, Namespace or DateFormat; they are only stored.
 */
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp.Serializers;

namespace ApiClient
{
    internal class CookieJar : ISerializer
    {
        #region Fields
        
		private JsonSerializer serializer;
		private string rootElement;
		private string @namespace;
		private string dateFormat;
		private string contentType;

        #endregion
        #region Constructors
        public CookieJar()
        {
            // ContentType is set before any serializer is stored, so it holds a value even when
            // the second constructor receives null.
            ContentTypeSetter.Call(this,
                StringResources.GetString(399));
            CookieJar target = this;
            JsonSerializer jsonSerializer = new JsonSerializer();
            DefaultHolder16.Invoke(jsonSerializer,
                new CamelCasePropertyNamesContractResolver());
            InstanceHolder099.Invoke(jsonSerializer,
                (NullValueHandling)ConstantPool.ReadInt32(264));
            // The fully configured serializer is stored only after both of its settings have been
            // applied.
            target.serializer = jsonSerializer;
        }

        public CookieJar(JsonSerializer serializer)
        {
            ContentTypeSetter.Call(this,
                StringResources.GetString(399));
            this.serializer = serializer;
        }
        #endregion
        #region Methods

        public string Serialize(object obj)
        {
            StringWriter stringWriter = InstanceHolder104.Call();
            try
            {
                JsonTextWriter jsonTextWriter =
                    JsonTextWriterFactory.Call(stringWriter);
                try
                {
                    // Formatting and the quote character are cast from ConstantPool integers, so
                    // indentation and quoting depend on the blob.
                    SingletonHolder023.Invoke(jsonTextWriter,
                        (Formatting)ConstantPool.ReadInt32(256));
                    QuoteCharSetter.Invoke(jsonTextWriter, (char)ConstantPool.ReadInt32(260));
                    DefaultHolder17.Invoke(serializer, jsonTextWriter,
                        obj);
                    // The text is read inside the try, before either writer reaches
                    // InstanceHolder692 in the finally blocks.
                    return DefaultHolder20.Invoke(stringWriter);
                }
                finally
                {
                    if (jsonTextWriter != null)
                    {
                        InstanceHolder692.Invoke(jsonTextWriter);
                    }
                }
            }
            finally
            {
                // The outer finally handles the StringWriter after the inner one has handled the
                // JsonTextWriter, the reverse of their creation order.
                if (stringWriter != null)
                {
                    InstanceHolder692.Invoke(stringWriter);
                }
            }
        }

        public string RootElement
        {
            get { return rootElement; }
            set { rootElement = value; }
        }

        public string Namespace
        {
            get { return @namespace; }
            set { @namespace = value; }
        }

        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }

        public string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }
        #endregion
    }
}
