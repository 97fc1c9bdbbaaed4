/*
 * Three listing kinds; they choose screens, adapters and server controllers.
 */
namespace Melralor.ir.Model
{
    public enum MType { monaghese, mozayede, estelam };
}
