/*
 * Lets a class carry one or more required attribute names. Each use stores one name through the
 * constructor in a read-only property, with no null check.
 */
using System;

// ReSharper disable CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspRequiredAttributeAttribute : Attribute
    {
        public AspRequiredAttributeAttribute([NotNull] string attribute)
        {
            Attribute = attribute;
        }

        [NotNull]
        public string Attribute { get; }
    }
}
