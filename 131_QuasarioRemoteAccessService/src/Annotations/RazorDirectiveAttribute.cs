/*
 * Assembly-level attribute that may be repeated and records one directive string per use. The
 * constructor sets the value, which cannot change afterwards.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// Razor attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorDirectiveAttribute : Attribute
    {
        public RazorDirectiveAttribute([NotNull] string directive)
        {
            Directive = directive;
        }

        [NotNull]
        public string Directive { get; }
    }
}
