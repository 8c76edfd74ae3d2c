-- ElecLBSystem.db base schema (electronic shelf labels), run by ElecLabelDbHelper when it creates the file.
-- Columns: the t_bi_eleclabel_info fields 008 UpdateDataBusiness.XiaoFeiReplaceData writes.
CREATE TABLE [t_bi_eleclabel_info] (
  [item_no] VARCHAR(30) NOT NULL PRIMARY KEY,
  [item_name] VARCHAR(100),
  [unit_no] VARCHAR(20),
  [sale_price] NUMERIC(16,4),
  [vip_price] NUMERIC(16,4),
  [spec_price] NUMERIC(16,4),
  [item_size] VARCHAR(50),
  [product_area] VARCHAR(100),
  [url] VARCHAR(200),
  [begin_time] TIMESTAMP,
  [end_time] TIMESTAMP,
  [price_method] VARCHAR(20),
  [style_no] VARCHAR(50),
  [item_notes] VARCHAR(200)
);
