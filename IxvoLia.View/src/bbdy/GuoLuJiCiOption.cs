 /*
  * Filter choices, from Sheng covering four levels down to Xiang covering one.
  */
 namespace IxvoLia.View.bbdy
 {
   public enum GuoLuJiCiOption
     {
         Sheng, //过滤表中（省市县乡）四级机次为空的记录
         Shi,   //过滤表中（市县乡）三级机次为空的记录
         Xian,  //过滤表中（县乡）二级机次为空的记录
         Xiang  //过滤表中（乡）一级机次为空的记录

     }
 }
