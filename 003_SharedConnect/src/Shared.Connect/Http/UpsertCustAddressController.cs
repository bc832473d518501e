/*
 * Holds the whole UpsertCustAddress call in one file: the controller binding, the request, the
 * reply and the address item the reply lists. The request carries an ActionCommandType at index 0,
 * followed by the address fields. The reply returns a list of CustAddressItem entries.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
  public class UpsertCustAddressController : HttpAction<UpsertCustAddressCRequest, UpsertCustAddressCReponse>
  {
    public override string GetMethodName()
    {
      return "UpsertCustAddress";
    }
  }
  /// <summary>
  /// Indexes 2 to 9 hold the same fields as in CustAddressItem at the same indexes; here index 0 is
  /// the command type and index 1 is the Id, which the item keeps at index 0.
  /// </summary>
  public class UpsertCustAddressCRequest
  {

    [PropertyIndex(Index = 0)]
    public ActionCommandType ActionCommandType { get; set; }


    [PropertyIndex(Index = 1)]
    public int Id { get; set; }

    [PropertyIndex(Index = 2)]
    public string Mobile { get; set; }

    [PropertyIndex(Index = 3)]
    public int Sort { get; set; }

    [PropertyIndex(Index = 4)]
    public string Name { get; set; }

    [PropertyIndex(Index = 5)]
    public string Address { get; set; }

    [PropertyIndex(Index = 6)]
    public string AddressName { get; set; }

    [PropertyIndex(Index = 7)]
    public float Lat { get; set; }

    [PropertyIndex(Index = 8)]
    public float Lng { get; set; }

    [PropertyIndex(Index = 9)]
    public AddressType AddressType { get; set; }


  }
  public class UpsertCustAddressCReponse
  {
    [PropertyIndex(Index = 0)]
    public List<CustAddressItem> CustAddresses { get; set; }
  }
  /// <summary>
  /// Unlike the request, this carries a long CreatedDate at index 1 and no command type.
  /// </summary>
  public class CustAddressItem
	{
    [PropertyIndex(Index = 0)]
    public int Id { get; set; }

    [PropertyIndex(Index = 1)]
    public long CreatedDate { get; set; }

    [PropertyIndex(Index = 2)]
    public string Mobile { get; set; }

    [PropertyIndex(Index = 3)]
    public int Sort { get; set; }

    [PropertyIndex(Index = 4)]
    public string Name { get; set; }

    [PropertyIndex(Index = 5)]
    public string Address { get; set; }

    [PropertyIndex(Index = 6)]
    public string AddressName { get; set; }

    [PropertyIndex(Index = 7)]
    public float Lat { get; set; }

    [PropertyIndex(Index = 8)]
    public float Lng { get; set; }

    [PropertyIndex(Index = 9)]
    public AddressType AddressType { get; set; }
  }

}
