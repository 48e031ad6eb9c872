using System.Collections.Generic;

namespace VELBEREX
{
    // Тексти команди FENSABEX_DIMSTY і меню розмірів за ключем.
    public static class VELBEREX_Localization
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            ["CommandName"] = "FENSABEX_DIMSTY",
            ["NoActiveDocument"] = "FENSABEX_DIMSTY erro: sem documento ativo.",
            ["StyleFallback"] = "(nenhum estilo atual)",
            ["StyleNameExists"] = "Já existe um Estilo de Cota com este nome: ",
            ["FontNotFound"] = "Fonte não encontrada: ",
            ["FontNotFoundHint"] = "Escolha uma fonte instalada com o botão \"...\".",
            ["StyleAddFailed"] = "Falha ao criar o Estilo de Cota.",
            ["CloseDimensionDialog"] = "Feche o painel de Estilos de Cota e tente novamente.",
            ["UnexpectedError"] = "FENSABEX_DIMSTY erro: ",
            ["CheckConsoleHint"] = "Suporte: suporte@plugin.example",
            ["SuffixInch"] = "in",
            ["SuffixFoot"] = "ft",
            ["SuffixInchAlt"] = "\"",
            ["SuffixFootAlt"] = "'",
            ["FontPickerTitle"] = "Selecionar Fonte",
            ["Cancel"] = "Cancelar",
            ["FontPickerLabel"] = "Clique em uma fonte:",
            ["DialogTitle"] = "Novo Estilo de Cota",
            ["LabelCurrentPrefix"] = "Estilo de Cota atual: ",
            ["ButtonPickFont"] = "...",
            ["OK"] = "OK",
            ["LabelNewStyle"] = "",
            ["NameLabel"] = "Nome:",
            ["ScaleLabel"] = "Escala (mm, in, ft):",
            ["FontLabel"] = "Fonte:",
            ["ErrEmptyName"] = "Digite o nome do estilo.",
            ["ErrBadScale"] = "Escala inválida. Digite um número positivo, com in ou ft opcional.",
            ["ErrEmptyFont"] = "Selecione uma fonte.",
            ["CmdError"] = "OnOkClick erro: ",
            ["DlgFontError"] = "OnPickFontClick erro: ",
            ["ErrorCore"] = ql.sc.B(),
            ["ErrorSeparator"] = ql.sc.b(),
            ["HintCore"] = ql.sc.a(),
            ["AliasCore"] = "[VELBEREX] Alias: ",
        };

        public static string L(string key) => Texts[key];
    }
}
