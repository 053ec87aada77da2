using System;
using UnityEngine;

/// <summary>
/// dotnet run --project host -- PASTA_MUSICAS PASTA_DADOS: abre o "Menu Inicial" e lê um comando
/// por linha até ao fim da entrada ou até o jogo sair.
/// </summary>
public static class Program {

    public static void Main(string[] args) {
        Anfitriao.Iniciar(args.Length > 0 ? args[0] : "Musicas", args.Length > 1 ? args[1] : "Dados");
        string linha;
        while (!Motor.terminado && (linha = Console.ReadLine()) != null) {
            Anfitriao.Executar(linha);
        }
    }
}
