/*
 * Supplies the two License objects returned by the registry license provider, one for run time and
 * one for design time; both keep the licensed Type, report its GUID string as the key, and hold
 * nothing to release.
 */
using System;
using System.ComponentModel;

namespace Gartavan.ImageKit.Licensing
{
	internal class RuntimeLicense : License
	{
		private Type type;

		internal RuntimeLicense(Type type)
		{
			// A null type is rejected here, so LicenseKey can read type.GUID without a further
			// check.
			if(type == null){
				throw new System.NullReferenceException(LicenseStrings.ReadSegmentAt448());
			}
			this.type = type;
		}

		public override string LicenseKey
		{
			get
			{
				return this.type.GUID.ToString();
			}
		}
		public override void Dispose()
		{
		}
	}

	internal class DesigntimeLicense : License
	{
		private Type type;

		internal DesigntimeLicense(Type type)
		{
			if(type == null){
				throw new System.NullReferenceException(LicenseStrings.ReadSegmentAt448());
			}
			this.type = type;
		}

		public override string LicenseKey
		{
			get
			{
				return this.type.GUID.ToString();
			}
		}
		public override void Dispose()
		{
		}
	}
}
