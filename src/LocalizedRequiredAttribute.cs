/*
 * A RequiredAttribute whose error message comes from the Language resource type, using the key
 * ValidationError_RequiredField_Message unless another resource name is passed in.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace De.Lantavo.Common.Localization
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [AttributeUsage(AttributeTargets.Property, AllowMultiple =  false)]
    public sealed class LocalizedRequiredAttribute : RequiredAttribute
    {
        // ReSharper disable once InconsistentNaming
        private const String _errorMessageRequiredFieldResourceKey = "ValidationError_RequiredField_Message";

        // ReSharper disable once InconsistentNaming
        private static readonly Type _errorMessageResourceType = typeof(LantavoLanguage.Resources.Language);

        public LocalizedRequiredAttribute()
            : this(_errorMessageRequiredFieldResourceKey)
        {
        }

        /// <summary>
        /// DataAnnotations reads the message from the static property on ErrorMessageResourceType
        /// named by ErrorMessageResourceName, so that property must exist there.
        /// </summary>
        public LocalizedRequiredAttribute(String errorMessageResourceName)
            : base()
        {
            ErrorMessageResourceName = errorMessageResourceName;
            ErrorMessageResourceType = _errorMessageResourceType;
        }
    }
}
