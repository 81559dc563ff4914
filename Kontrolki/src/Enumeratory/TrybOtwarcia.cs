/*
 * Opening modes: preview, editing and adding, numbered 0 to 2.
 */
namespace Kontrolki.Enumeratory
{
    public enum TrybOtwarcia { Podglad, Edycja, Dodawanie }
}
