// Stand-in for DotNetBrowser: a Chromium browser engine; its cookie store keeps the cookies it is given in memory, and no request ever sends them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DotNetBrowser.Cookies
{
    public sealed class Cookie
    {
        private Cookie(Builder builder)
        {
            Domain = builder.Domain;
            Name = builder.Name;
            Value = builder.Value;
            Path = builder.Path;
            Secure = builder.Secure;
            HttpOnly = builder.HttpOnly;
        }

        public string Domain { get; }
        public string Name { get; }
        public string Value { get; }
        public string Path { get; }
        public bool Secure { get; }
        public bool HttpOnly { get; }

        public sealed class Builder
        {
            public Builder(string domain)
            {
                Domain = domain ?? throw new ArgumentNullException(nameof(domain));
            }

            public string Domain { get; }
            public string Name { get; set; }
            public string Value { get; set; }
            public string Path { get; set; }
            public bool Secure { get; set; }
            public bool HttpOnly { get; set; }

            public Cookie Build()
            {
                return new Cookie(this);
            }
        }
    }

    public interface ICookieStore
    {
        /// <summary>Keeps the cookie, replacing one with the same domain, path and name.</summary>
        Task<bool> SetCookie(Cookie cookie);
    }

    internal sealed class CookieStore : ICookieStore
    {
        private readonly List<Cookie> _cookies = new List<Cookie>();

        public Task<bool> SetCookie(Cookie cookie)
        {
            if (cookie == null)
            {
                throw new ArgumentNullException(nameof(cookie));
            }

            lock (_cookies)
            {
                _cookies.RemoveAll(c => c.Domain == cookie.Domain && c.Path == cookie.Path && c.Name == cookie.Name);
                _cookies.Add(cookie);
            }

            return Task.FromResult(true);
        }
    }
}
