/*
 * Two kinds of category, one for monaghesat and one for mozayedat.
 */
namespace Melralor.ir.Model
{
    public enum CatType { Monaghesat, Mozayedat };
 
}
