/*
 * Converts product types between the PlanIO enum and the enum used for database rows. Each of the
 * five shared members is mapped by name in both directions, and any other value throws
 * InvalidCastException naming that value. DataBase casts the database enum to short for type_id,
 * so its numbers, not PlanIO's, are what gets stored.
 */
using System;

namespace telmeren.Ikelo.ConfigUpdate
{
    public static class ProductTypeExtensions
    {
        /// <summary>
        /// Used before a database query or update when the type comes from the PlanIO side.
        /// </summary>
        internal static ProductTypes ToDBProductType(this telmeren.PlanIO.ProductTypes value)
        {
            switch (value)
            {
                case telmeren.PlanIO.ProductTypes.µCliMat: return ProductTypes.µCliMat;
                case telmeren.PlanIO.ProductTypes.IdoShape: return ProductTypes.IdoShape;
                case telmeren.PlanIO.ProductTypes.Ikelo: return ProductTypes.Ikelo;
                case telmeren.PlanIO.ProductTypes.Ikela: return ProductTypes.Ikela;
                case telmeren.PlanIO.ProductTypes.Tatchi: return ProductTypes.Tatchi;
                // Reached for any PlanIO member without a database counterpart, or for a number
                // cast to the enum that matches none of the five cases.
                default: throw new InvalidCastException(string.Format("Cannot convert {0} to DB_Sensormats.ProductTypes", value.ToString()));
            }
        }
        /// <summary>
        /// Reverse of ToDBProductType, for passing a database type to PlanIO.
        /// </summary>
        internal static telmeren.PlanIO.ProductTypes ToPlanIOProductType(this ProductTypes value)
        {
            switch (value)
            {
                case ProductTypes.µCliMat: return telmeren.PlanIO.ProductTypes.µCliMat;
                case ProductTypes.IdoShape: return telmeren.PlanIO.ProductTypes.IdoShape;
                case ProductTypes.Ikelo: return telmeren.PlanIO.ProductTypes.Ikelo;
                case ProductTypes.Ikela: return telmeren.PlanIO.ProductTypes.Ikela;
                case ProductTypes.Tatchi: return telmeren.PlanIO.ProductTypes.Tatchi;
                default: throw new InvalidCastException(string.Format("Cannot convert {0} to PlanIO.ProductTypes", value.ToString()));
            }
        }
    }
}
