namespace Infralution.Licensing
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Security.Cryptography;
	using System.Security.Principal;

	/// <summary>
	/// Interface that the Customizer need to support
	/// if it wants to return data to be used be the Custom
	/// License Key Generator (see license_keys.aspx in the
	/// licensing runtime samples)
	/// </summary>
	public interface ICustomGenerator
	{
		/// <summary>
		/// Implement this method to fill in the data to be encrypted
		/// into a license key
		/// </summary>
		void GetLicenseKeyData(CustomGeneratorData data, ICustomer customer, ISale sale);
	}

	/// <summary>
	/// Interface that the Customizer need to support
	/// if it wants to return information about the customer
	/// to the custom license generator
	/// </summary>
	public interface ICustomer
	{
		/// <summary>
		/// Customers last name
		/// </summary>
		string LastName { get; }

		/// <summary>
		/// Customers first name
		/// </summary>
		string FirstName { get; }

		/// <summary>
		/// Customers salutation (Mr/Mrs etc)
		/// </summary>
		string Salutation { get; }

		/// <summary>
		/// Customers email address
		/// </summary>
		string Email { get; }

		/// <summary>
		/// Customers company name
		/// </summary>
		string Company { get; }

		/// <summary>
		/// Customers street address
		/// </summary>
		string Street { get; }

		/// <summary>
		/// Customers city
		/// </summary>
		string City { get; }

		/// <summary>
		/// Customers state (province or other sub region)
		/// </summary>
		string State { get; }

		/// <summary>
		/// Customers ZIP code
		/// </summary>
		string ZIP { get; }

		/// <summary>
		/// Customers country
		/// </summary>
		string Country { get; }

		/// <summary>
		/// Customers fax number
		/// </summary>
		string Fax { get; }

		/// <summary>
		/// Customers phone number
		/// </summary>
		string Phone { get; }

		/// <summary>
		/// Comments about the customer
		/// </summary>
		string Comments { get; }

	}

	/// <summary>
	/// Interface that the Customizer need to support
	/// if it wants to return information about the sale
	/// to the custom license generator
	/// </summary>
	public interface ISale
	{

		/// <summary>
		/// Product name
		/// </summary>
		string ProductName { get; }

		/// <summary>
		/// Distributor
		/// </summary>
		string DistributorName { get; }

		/// <summary>
		/// Date of the sale
		/// </summary>
		DateTime Date { get; }

		/// <summary>
		/// Sales reference number
		/// </summary>
		string Reference { get; }

		/// <summary>
		/// Quantity purchased
		/// </summary>
		short Quantity { get; }

		/// <summary>
		/// Comments about the sale
		/// </summary>
		string Comments { get; }

	}

	/// <summary>
	/// Defines the encoding to be used for the key HEX or BASE32
	/// </summary>
	public enum TextEncoding
	{
		/// <summary>
		/// Use a HEX encoding 2 characters per byte
		/// </summary>
		Hex,

		/// <summary>
		/// Use BASE32 encoding 8 valid characters, 8 characters per 5 byte
		/// </summary>
		Base32
	}
}
