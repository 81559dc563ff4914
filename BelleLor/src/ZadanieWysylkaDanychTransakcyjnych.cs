using Narzedzia;
using TorroVex;

namespace BelleLor
{
  /// <summary>
  /// Branch-side variant: reference tables are pulled from the remote server into the local one,
  /// and transaction tables are pushed from local to remote.
  /// </summary>
  public class ZadanieWysylkaDanychTransakcyjnych : ZadanieWysylkaDanych
  {

    public ZadanieWysylkaDanychTransakcyjnych(KonfiguracjaSerwera p_konfiguracjaSerwerLokalny, KonfiguracjaSerwera p_konfiguracjaSerwerZdalny)
      : base(p_konfiguracjaSerwerLokalny, p_konfiguracjaSerwerZdalny)
    {

    }

    /// <summary>
    /// Ustala, ¿e dane s³ownikowe s¹ pobierane z serawer zdalnego
    /// </summary>
    protected override IPolaczenieDoBazy mPodajSerwerZrodlowyTabeleSlownikowe()
    {
      return m_serwerZdalny;
    }
    protected override IPolaczenieDoBazy mPodajSerwerDocelowyTabeleSlownikowe()
    {
      return m_serwerLokalny;
    }

    /// <summary>
    /// Ustala, ¿e dane transakcyjne s¹ pobierane z serawera lokalnego
    /// </summary>
    protected override IPolaczenieDoBazy mPodajSerwerZrodlowyTabeleTransakcyjne()
    {
      return m_serwerLokalny;
    }

    protected override IPolaczenieDoBazy mPodajSerwerDocelowyTabeleTransakcyjne()
    {
      return m_serwerZdalny;
    }

    /// <summary>
    /// The text is passed through Napisy.Napis so it can be translated.
    /// </summary>
    public override string ToString()
    {
      return Napisy.Napis("Wysyłka danych transakcyjnych");
    }
  }
}
