// The installer's texts: a "TAG: name" line, then one "XXX: text" line a language.
TAG: cancle
ENG: Cancel
RUS: Отмена
TAG: continue
ENG: Continue
RUS: Продолжить
TAG: UIWindowTitle
ENG: Installer
RUS: Установщик
TAG: expectedPath
ENG: Specify the path to the game folder.
RUS: Укажите путь к папке игры.
TAG: incorrectlyPath
ENG: The path is incorrect.
RUS: Путь указан неверно.
TAG: installCancleQuestion
ENG: Cancel the installation?
RUS: Отменить установку?
TAG: gamePath
ENG: Specify the path to the installed Gothic.
RUS: Укажите путь к установленной Gothic.
