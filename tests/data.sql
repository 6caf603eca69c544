-- Test data: each test works on rows of its own
insert into YX_UserInfo (YX_UserName, YX_UserRank, YX_Money, YX_LoginNum) values
('甲店主', 2, 500, 3), ('乙店主', 2, 10, 0), ('丙店主', 2, 80, 0), ('丁店主', 2, 100, 0),
('戊店主', 2, 1000, 0), ('己店主', 2, 20, 0), ('普通会员', 1, 0, 0), ('庚店主', 2, 100, 0);

insert into YX_Store (YX_Name) values ('银牌店铺'), ('金牌店铺');

insert into YX_ProductClass (YX_ClassName, YX_ParentID, YX_Money) values
('服装', 0, 100), ('数码', 0, 300), ('图书', 0, 50), ('家居', 0, 80), ('男装', 1, 10),
('食品', 0, 60), ('玩具', 0, 70), ('文具', 0, 90);

insert into YX_Shop (YX_ShopUserID, YX_ShopUser, YX_ShopName, YX_ShopClass, YX_GuaStart, YX_GuaTime, YX_ShopFlag, YX_ShopTj, YX_ShopDJ) values
(1, '甲店主', '甲的服装店', 1, 1, '2026-01-05 10:00:00', 1, 1, 2),
(2, '乙店主', '乙的数码店', 2, 2, null, 0, 0, 1),
(3, '丙店主', '丙的书店', 3, 2, null, 0, 0, 1),
(8, '庚店主', '庚的书店', 3, 2, null, 0, 0, 1),
(5, '戊店主', '戊的书店', 3, 2, null, 0, 0, 1),
(6, '己店主', '己的书店', 3, 2, null, 0, 0, 1),
(1, '甲店主', '甲的停业店', 1, 3, '2025-06-01 08:00:00', 0, 0, 1),
(5, '戊店主', '推荐测试店', 1, 1, null, 0, 0, 1),
(3, '丙店主', '丙的二店', 3, 2, null, 0, 0, 1),
(5, '戊店主', '批量一店', 1, 1, null, 0, 0, 1),
(5, '戊店主', '批量二店', 1, 1, null, 0, 0, 1),
(5, '戊店主', '等级测试店', 1, 1, null, 0, 0, 2),
(5, '戊店主', '开关测试店', 1, 1, null, 0, 0, 1),
(8, '庚店主', '庚的二店', 3, 2, null, 0, 0, 1);
insert into YX_Shop (YX_ShopID, YX_ShopUserID, YX_ShopUser, YX_ShopName, YX_ShopClass, YX_GuaStart, YX_GuaTime, YX_ShopFlag, YX_ShopTj, YX_ShopDJ) values
(40000, 4, '丁店主', '丁的家居店', 4, 1, '2026-02-01 09:00:00', 1, 0, 1);

insert into YX_ShopTemplate (YX_ID, YX_ShopTemplateName, YX_ShopTemplateExc, YX_ShopTempPic, YX_CssName, YX_Default) values
(1, '默认模板', '系统默认', '', 'default', 1), (2, '简约模板', '简洁', '', 'simple', 0),
(3, '编辑模板', '待修改', '', 'edit', 0), (40000, '删除模板', '待删除', '', 'del', 0), (5, '节日模板', '节日', '', 'holiday', 0);

insert into YX_ShopClass (YX_ShopName, YX_UserID) values
('店内分类1', 3), ('店内分类2', 1), ('店内分类3', 2), ('店内分类4', 1), ('店内分类5', 2),
('店内分类6', 1), ('店内分类7', 2), ('店内分类8', 1), ('店内分类9', 2), ('店内分类10', 1),
('店内分类11', 2), ('店内分类12', 1), ('店内分类13', 2), ('店内分类14', 1), ('店内分类15', 2),
('店内分类16', 1), ('店内分类17', 2), ('店内分类18', 1), ('店内分类19', 2), ('店内分类20', 1),
('店内分类21', 2), ('店内分类22', 1), ('店内分类23', 2), ('店内分类24', 1);
insert into YX_ShopClass (YX_ShopClassID, YX_ShopName, YX_UserID) values (40000, '店内分类25', 2);

insert into YX_Collection (YX_UserID, YX_ProductName) values
(7, '羊毛围巾'), (7, '蓝牙耳机'), (7, '台灯'), (7, '茶杯'), (1, '钢笔');
insert into YX_Collection (YX_ID, YX_UserID, YX_ProductName) values (40000, 7, '旅行箱');
