/*
 * Wraps the device's track list from ListaMusicasBridge, sorted with MusicaInfo.ComparaMusicaInfo;
 * a null list counts as 0 tracks, and callers must keep indices below getNumMusicas.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ListaMusicas
{
	private List<MusicaInfo> listaMusicas;

	public ListaMusicas ()
	{

		listaMusicas = ListaMusicasBridge.getListaMusicasDispositivo ();

		if (listaMusicas != null) {
			listaMusicas.Sort (MusicaInfo.ComparaMusicaInfo);
		}
	}

	public MusicaInfo getListaMusicasByIndex (int i)
	{
		return listaMusicas [i];
	}

	public int getNumMusicas ()
	{
		if (listaMusicas == null)
			return 0;
		return listaMusicas.Count;
	}
}
