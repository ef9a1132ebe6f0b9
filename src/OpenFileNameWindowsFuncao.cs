// Janela de escolher arquivo do Windows. Aqui nao ha janela: devolve o caminho que o lado de fora
// (o host) pos em caminhoEscolhido, ou null (como o cancelar da janela).
public static class OpenFileNameWindowsFuncao {
	public static string caminhoEscolhido = null;

	public static string EscolheArquivo(string titulo, string filtro, string extensao){
		// Null and empty both count as a cancel. The title, filter and extension are ignored.
		if(string.IsNullOrEmpty(caminhoEscolhido)) return null;
		return caminhoEscolhido;
	}
}
