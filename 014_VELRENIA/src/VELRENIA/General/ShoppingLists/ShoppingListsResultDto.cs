using VELRENIA.General.VELRENIAXml;

namespace VELRENIA.General.ShoppingLists
{
    /// <summary>
    /// Шаблон за ДТО, връщащ резултат от търсене на шопинг листи
    /// може да се разшири с данни за време на последно сихнронизиране и др.
    /// </summary>
    public sealed class ShoppingListsResultDto
    {
        /// <summary>
        /// Връща или задава текущия номер на шопинг листата /ответно от конфигурацията/
        /// при резултат 0 се почиства конфигурацията като не дефинира никаква шопинг лисра за този магазин
        /// </summary>
        /// <value>Default shopping list ID.</value>
        public int DefaultShoppingListId { get; set; }

        /// <summary>
        /// Това е конфигурацията на шопинг листата
        /// </summary>
        /// <value>The shopping lists.</value>
        public Lists[] ShoppingLists { get; set; }
    }
}
